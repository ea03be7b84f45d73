namespace nortenia.Editor.Configuration.Merge
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using nortenia.Editor.Configuration.Command;
    using System.ComponentModel;

    /// <summary>
    /// Interaction logic for ChangeFrm.xaml
    /// </summary>
    public partial class ChangeFrm : Window
    {
        public ChangeFrm()
        {
            this.InitializeComponent();

        }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        public System.Configuration.Configuration Configuration { get; set; }

        #region Actions

        /// <summary>
        /// When Add section.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SectionAdd(object sender, RoutedEventArgs e)
        {
            // Each diff row's buttons inherit the DiffItem as DataContext from the list item
            // template, so the cast holds only for buttons inside that template.
            var diff = (DiffItem)(sender as Button).DataContext;
            var section = diff.Right.Section;
            string name = section.SectionInformation.Name;

            bool containskey = this.ContainsKey(name);

            ConfigurationSection editedSection = null;
            if (!containskey)
            {
                // A fresh instance of the same section type is built and filled from the right
                // side's raw XML, so the right configuration's object is never attached to the
                // edited one.
                editedSection = (ConfigurationSection)Activator.CreateInstance(section.GetType());
                editedSection.SectionInformation.SetRawXml(section.SectionInformation.GetRawXml());
                Datas.Configuration.Sections.Add(name, editedSection);
            }
            else
            {
                // When the name already exists, that section takes the right side's raw XML and
                // the tree node below is built from it.
                editedSection = Datas.Configuration.Sections[name];
                editedSection.SectionInformation.SetRawXml(section.SectionInformation.GetRawXml());
            }


            // add an ElementSection in treeviewroot
            ElementSection sectionroot = UCConfigEdit.ConfigEdit.TreeRoot.Items[0] as ElementSection;
            nortenia.Configuration.IElementSection instance = sectionroot.AddConfigurationElement(editedSection, name);


            // fields instance
            instance.ContextTitle.Inherited = Visibility.Hidden;
            instance.CanDel = true;

            // The index is taken from the parent's Items after insertion, so the add command
            // records the position the node really occupies.
            int IndexNewElement = (instance.ParentItem as ElementSection).Items.IndexOf(instance);

            // save de l'action
            CommandHelpers.HasAddedSection(IndexNewElement, instance);

            // remove an item
            var list = this.DataContext as DiffListe;
            // Every action ends by removing its row; the window closes itself once the last
            // difference has been handled.
            list.Remove(diff);
            if (list.Count == 0) this.Close();
        }

        /// <summary>
        /// Checks key.
        /// </summary>
        /// <param name="name">name.</param>
        /// <returns>is contiens key</returns>
        private bool ContainsKey(string name)
        {
            // A linear scan over the section keys; names are compared with ordinal, case-sensitive
            // string equality.
            foreach (string section in Datas.Configuration.Sections.Keys)
            {
                if (name == section)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Skips the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Skip(object sender, RoutedEventArgs e)
        {
            var diff = (DiffItem)(sender as Button).DataContext;

            var list = this.DataContext as DiffListe;
            list.Remove(diff);
            if (list.Count == 0) this.Close();
        }

        /// <summary>
        /// When Remove section.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void SectionRemove(object sender, RoutedEventArgs e)
        {
            var diff = (DiffItem)(sender as Button).DataContext;
            var elementSection = diff.Left.ElementSection;
            UCConfigEdit.ConfigEdit.DelSection(elementSection);

            // remove an item
            var list = this.DataContext as DiffListe;
            list.Remove(diff);
            if (list.Count == 0) this.Close();
        }

        /// <summary>
        /// When Get section.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void SectionGet(object sender, RoutedEventArgs e)
        {
            // When a second Configuration is set, Keep and Take act on it instead of on the edited
            // tree.
            if (this.Configuration != null)
            {
                SectionGetInConfiguration(sender as Button);
                return;
            }

            var button = sender as Button;
            var diff = (DiffItem)button.DataContext;
            Diff tag = (Diff)button.Tag;

            // Keep (the left side) needs no change in this mode, so only Take rewrites the
            // section; the row is removed either way.
            if (tag.Side == Enumside.Right)
            {
                // override the elementsection
                UCConfigEdit.ConfigEdit.ReplaceSection(diff.Left.ElementSection, tag.Text, true);
            }

            var list = this.DataContext as DiffListe;
            list.Remove(diff);
            if (list.Count == 0) this.Close();
        }

        /// <summary>
        /// Applies Keep or Take to the second configuration instead of the edited tree.
        /// </summary>
        /// <param name="button">The button.</param>
        private void SectionGetInConfiguration(Button button)
        {
            var diff = (DiffItem)button.DataContext;
            Diff tag = (Diff)button.Tag;

            // In the two-configuration mode Take returns early and leaves the row in the list,
            // while Keep copies the left XML into the right section and removes the row.
            if (tag.Side == Enumside.Right)
            {
                return;
            }
            else
            {
                diff.Right.Section.SectionInformation.SetRawXml(diff.Left.Text);
            }

            var list = this.DataContext as DiffListe;
            list.Remove(diff);
            if (list.Count == 0) this.Close();
        }
        #endregion
    }
}
