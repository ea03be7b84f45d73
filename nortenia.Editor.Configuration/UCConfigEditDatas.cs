/*
 * Edits the open configuration through the tree and the shared Datas state. AddSection creates a
 * section from a type the user picks, adds it to Datas.Configuration, and then adds it under the
 * root node, which is always TreeRoot.Items[0]. AddItem and EditItem run the selected node's own
 * actions. RemoveSection asks for confirmation and then calls DelSection for sections or DelItem
 * for other elements. DelItem works out how to remove the item from the parent's collection kind
 * and its Remove action, then hands the work to the ExecuteRemove methods, which pass undo data to
 * CommandHelpers. Dropped .config files load or reload the editor, and dropped .dll files start
 * AddSection; ShowInherits hides sections the file does not declare.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Data;
using System.Reflection;
using System.Configuration;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using nortenia.Configuration.Models;
using nortenia.Configuration;
using nortenia.Editor.Configuration.Messages;

namespace nortenia.Editor.Configuration
{
    public partial class UCConfigEdit
    {

        /// <summary>
        /// Returns true is Datas.Configuration is saved
        /// </summary>
        public bool IsModified
        {
            get
            {
                return Datas.IsModified;
            }
        }

        /// <summary>
        /// AddSectionTemplate
        /// </summary>
        public void AddSection()
        {
            // The drop handler calls the overload below with a dropped .dll path; here an empty
            // string is passed as the selector's one extra file entry.
            AddSection(string.Empty);
        }


        /// <summary>
        /// Add a new section, if filename is an parh to a assembly it's look it in it.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        void AddSection(string filename)
        {
            // Nothing is added until a configuration file is open, because the new section goes
            // into both Datas.Configuration and the file's root node.
            if( Datas.FileConfiguration == null )
                return;

            
            // The selector gets the search directories, a constraint that limits the offered types
            // to ConfigurationSection and its subclasses, and the given file name as its one extra
            // entry.
            Editor.Configuration.formWpf.SelectAssembly selector = new Editor.Configuration.formWpf.SelectAssembly( Datas.DirectoriesSearch, new formWpf.TypeContraint( typeof(System.Configuration.ConfigurationSection )), new string[] { filename });
            // in memory
            Datas.LoadTypes(Datas.DirectoriesSearch);

            selector.ShowDialog();
            // With no returned selection the method stops before any section is created or any
            // name is asked for.
            if (string.IsNullOrEmpty(selector.Retour))
                return;
            string name = string.Empty;

            // A DefaultSectionNameAttribute on the chosen type supplies the proposed name. Without
            // one, the proposal is the full type name in lower case, so a type A.B.MySection
            // proposes a.b.mysection.
            DefaultSectionNameAttribute att =
                (DefaultSectionNameAttribute)Attribute.GetCustomAttribute(selector.TypeRetour, typeof(DefaultSectionNameAttribute));

            // Activator.CreateInstance needs a public parameterless constructor on the chosen type
            // to build the section object.
            ConfigurationSection section = ( ConfigurationSection ) Activator.CreateInstance(selector.TypeRetour);
            string sectionName = section.GetType().FullName.ToLower( CultureInfo.CurrentCulture );
            if( att != null )
                sectionName = att.Name;
            // The input box refuses a name that VerifieNode reports as taken by a section or a
            // section group. It also refuses a name with no word character; the regex only needs
            // one somewhere, so "a-b" passes and "--" does not.
            name = formWpf.InputBox.ShowDialog(
                "write the name of the Section",
                "New section",
                sectionName,
                new formWpf.InputBoxValidator[] {
                new formWpf.InputBoxValidator(c => VerifieNode(c),"this key is allready used."),
                new formWpf.InputBoxValidator( c => Regex.IsMatch( c, @"\w+" ), "wrong format" ) } );
            // An empty name stops here, before Datas.Configuration is changed.
            if( string.IsNullOrEmpty( name ) )
                return;

           

            // The section is registered in the configuration first and only then put in the tree,
            // so the new node wraps a section the configuration already holds.
            Datas.Configuration.Sections.Add(name, section);
            // The root node is always the first tree item, the file node that LoadConfig adds
            // after Load clears the tree.
            ElementSection root = TreeRoot.Items[0] as ElementSection;


            nortenia.Configuration.IElementSection newSection = root.AddConfigurationElement(section, name);
            // The new node's inherited marker is hidden and it is marked deletable, so ShowButton
            // enables Remove Section when it is selected.
            newSection.ContextTitle.Inherited = System.Windows.Visibility.Hidden ;
            newSection.CanDel = true;
            // The node's position under its parent is passed to the undo history along with the
            // node itself.
            int index = (newSection.ParentItem as ElementSection).Items.IndexOf(newSection);

            Command.CommandHelpers.HasAddedSection(index, newSection);
            

            
        }

        /// <summary>
        /// Verify wether this section doesn't exist yet.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool VerifieNode(string name)
        {
            // Names are compared with ==, which is case-sensitive; if a section is named
            // appSettings, the name AppSettings is still accepted.
            foreach (string key in Datas.Configuration.Sections.Keys)
            {
                if (key == name)
                    return false;
            }
            // Section group names count as taken as well, so a new section cannot reuse a group's
            // key.
            foreach (var key in Datas.Configuration.SectionGroups.Keys)
            {
                if (key.ToString() == name)
                    return false;
            }


            return true;
        }

        
        /// <summary>
        /// Add a new item in the item collection to select
        /// </summary>
        public void AddItem()
        {
            
            // Only the node selected in the tree is acted on; if nothing is selected, or the
            // selection is not an ElementSection, nothing happens.
            ElementSection selected = TreeRoot.SelectedItem as ElementSection;
            if (selected == null)
                return;

            // Every AddNewElement action that belongs to the node itself runs, not only the first
            // one. Actions flagged IsForChildren apply to the node's children, as ShowButton
            // treats them, so they are skipped here.
            foreach (nortenia.Configuration.IElementAction action in selected.ButtonActions)
            {
                if (action.IsForChildren)
                    continue;
                if (action.TypeAction == EnumAction.AddNewElement)
                    action.Action();
            }
            // The subtree is expanded after the actions run so that the node's content is shown.
            selected.ExpandSubtree();

        }

        /// <summary>
        /// Edit the item selected in the item collection.
        /// </summary>
        public void EditItem()
        {
            ElementSection selected = TreeRoot.SelectedItem as ElementSection;
            if (selected == null)
                return;

            // Same pattern as AddItem, but only the node's own Edit actions are run.
            foreach (nortenia.Configuration.IElementAction action in selected.ButtonActions)
            {
                if (action.IsForChildren)
                    continue;
                if (action.TypeAction == EnumAction.Edit)
                    action.Action();
            }
            selected.ExpandSubtree();
        }

        /// <summary>
        /// Remove the current selected section
        /// </summary>
        public void RemoveSection()
        {
            ElementSection selected = TreeRoot.SelectedItem as ElementSection;

            // Nodes whose CanDel flag is false cannot be removed, whatever they contain.
            if (selected == null || !selected.CanDel)
                return;

            // Nodes without a ConfigurationElement, such as section groups, are never removed by
            // this method.
            if (selected.ConfigurationElement != null)
            {

                // Whole sections go to DelSection and any other element goes to DelItem, each only
                // after a Yes/No box that defaults to Yes.
                if (selected.ConfigurationElement is ConfigurationSection)
                {
                    if (MessageBox.Show(nortenia.Editor.Configuration.Properties.Resources.AreYouSureYouWantRemoveThisSection,
                        Properties.Resources.RemoveSection, System.Windows.MessageBoxButton.YesNo,
                        System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.Yes) == System.Windows.MessageBoxResult.Yes)
                        DelSection(selected);
                }
                else
                {
                    if (selected.ConfigurationElement != null)
                    {
                        if (MessageBox.Show(nortenia.Editor.Configuration.Properties.Resources.AreYouSureYouWantRemoveThisItem,
                        Properties.Resources.RemoveSection, System.Windows.MessageBoxButton.YesNo,
                        System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.Yes) == System.Windows.MessageBoxResult.Yes)
                            DelItem(selected);
                    }
                }
            }
        }

        #region Remove Functions Group
        /// <summary>
        /// Remove the current ItemSection
        /// </summary>
        /// <param name="item"></param>
        public void DelSection(IElementSection item)
        {
            // Removes a section from its owning collection and from the tree, recording the
            // removal so it can be undone.
            if (item == null)
                return;
            try
            {
                // The index is read while the node is still in its parent, so the history entry
                // can say where it stood.
                int index = ((item.ParentItem as ElementSection).Items.IndexOf(item));

                // Undo puts back the content the section has now, edits included.
                ConfigurationSection section = item.ConfigurationElement as ConfigurationSection;
                (item as ElementSection).RawXml = XElement.Parse(Templates.Boxs.AccessPrivateProperties.Invoke<string>(section, "SerializeSection",
                    new { parentElement = (ConfigurationElement)null, name = section.SectionInformation.Name, saveMode = ConfigurationSaveMode.Modified }));

                // The section is removed by its SectionInformation.Name, which is the name used as
                // the key in the collection that holds it.
                Command.CommandRemoveSection.Owner(item).Remove((item.ConfigurationElement as ConfigurationSection).SectionInformation.Name);

                // The history entry is made after the configuration removal and before the tree
                // removal. If serialising or removing throws, no entry is recorded.
                Command.CommandHelpers.HasRemovedSection(index, item);

                (item.ParentItem as TreeViewItem).Items.Remove(item);
            }
            catch (Exception exc)
            {

                // Any exception is shown with its message and full text, and it is not rethrown to
                // the caller.
                MessageBox.Show(exc.Message + exc.ToString());
            }
        }

        /// <summary>
        /// Replaces a section's raw XML. When withUndo is set, it records a redo that repeats this
        /// call and an undo that calls back with the previous XML and withUndo false, so undoing
        /// adds no new history entry.
        /// </summary>
        internal void ReplaceSection(ElementSection elementSection, string configurationSection, bool withUndo)
        {
            // The current XML is captured before SetRawXml changes it; this text is what undo puts
            // back.
            string old = elementSection.RawXml.ToString();
            elementSection.SetRawXml(configurationSection);
            if (withUndo)
                Command.CommandHelpers.HasUpdated(elementSection, elementSection.ConfigurationElement, 
                    () => ReplaceSection(elementSection, configurationSection, withUndo), () =>ReplaceSection(elementSection, old, false ));
        }

        /// <summary>
        /// Removes a collection item through its parent node. The way it removes the item depends
        /// on the parent's collection kind and, for general collections, on the parent's Remove
        /// action.
        /// </summary>
        private void DelItem(IElementSection item)
        {
            if (item == null)
                return;
            try
            {
                // this section is an item in a group, ok in this case we need to remove this item 
                IElementSection parent = item.ParentItem;
                // Only parents whose collection kind name ends in "Collection" are handled; for
                // any other kind the item stays and no message is shown.
                if (parent.HasCollectionType.ToString().EndsWith("Collection"))
                {
                    switch (parent.HasCollectionType)
                    {
                        case EnumTypeConfiguration.String:
                            break;
                        case EnumTypeConfiguration.ConnectionStringsCollection:
                            // Connection strings and key/value collections have their own helpers,
                            // which take both the item and its parent.
                            ActionsHelper.RemoveConnectionString(item, parent);
                            break;
                        case EnumTypeConfiguration.KeyValueCollection:
                            ActionsHelper.RemoveKeyValueCollection(item, parent);
                            break;
                        default:
                            // buttonActions
                            IElementAction removeAction;
                            // For any other collection, the first Remove action on the parent node
                            // decides how the child is removed.
                            removeAction = (from c in parent.ButtonActions where c.TypeAction == EnumAction.Remove select c).FirstOrDefault();

                            // An action with no MethodInfo runs its own delegate. With a method,
                            // the declared parameter kind picks which of the three ExecuteRemove
                            // variants invokes it.
                            if (removeAction.Method == null)
                            {
                                removeAction.Action();
                            }
                            else
                            {
                                switch (removeAction.Parameter)
                                {
                                    // None and Invalid name no usable kind, so ExecuteRemove
                                    // inspects the method's first parameter type instead.
                                    case TypeParametre.None:
                                    case TypeParametre.Invalid:
                                        ExecuteRemove(removeAction, item);
                                        break;
                                    // Item, Object and ConfigurationElement all pass the child's
                                    // ConfigurationElement to the method; String passes the
                                    // child's name.
                                    case TypeParametre.Item:
                                    case TypeParametre.Object:
                                    case TypeParametre.ConfigurationElement:
                                        ExecuteRemoveWithConfigurationElement(removeAction, item);
                                        break;
                                    case TypeParametre.String:
                                        ExecuteRemoveWithStringName(removeAction, item);
                                        break;
                                }
                            }
                            break;
                    }
                }

            }
            catch (Exception exc)
            {
                // A failure at any step, including a removal method that throws, ends in this
                // message box with the full exception text.
                MessageBox.Show(exc.Message + exc.ToString());
            }
        }

        /// <summary>
        /// Executes remove call , depending of the parameter type
        /// </summary>
        /// <param name="remove"></param>
        /// <param name="section"></param>
        private void ExecuteRemove(IElementAction remove, IElementSection section)
        {
            // A method with no parameters is not invoked at all, and nothing is removed.
            ParameterInfo[] parameters = remove.Method.GetParameters();
            if (parameters.Length <= 0)
                return;
            // A string first parameter means removal by key, and a parameter derived from
            // ConfigurationElement means removal by element. Any other type throws, and DelItem's
            // catch shows the error.
            Type type = parameters.First().ParameterType;
            if (type == typeof(string))
                ExecuteRemoveWithStringName(remove, section);
            else if (nortenia.Helpers.TypeHelper.IsOfType(type, typeof(System.Configuration.ConfigurationElement)))
                ExecuteRemoveWithConfigurationElement(remove, section);
            else
                throw new Exception("The type " + type.FullName + " is not supported by UCConfigEdit.ExecuteRemove.");

        }

        private void ExecuteRemoveWithStringName(IElementAction remove, IElementSection section)
        {
            MethodInfo method = remove.Method;
            
            // For an action flagged IsForChildren, the removal method belongs to the parent, so
            // the parent's element is the target; otherwise the node's own element is.
            IElementSection itemSection = section.ParentItem;
            string nameValue = section.GetElementName;
            ConfigurationElement appliedOn = remove.IsForChildren ? itemSection.ConfigurationElement : section.ConfigurationElement;

            // The removal runs before the history entry is made, so a method that throws leaves
            // the history and the tree unchanged.
            method.Invoke(appliedOn, new object[] { nameValue });

            // The undo method is the target element's BaseAdd overload that takes a
            // ConfigurationElement, looked up through the helper for private members.
            MethodInfo undoMethod = Templates.Boxs.AccessPrivateProperties.Where(
                       Templates.Boxs.AccessPrivateProperties.GetMethod(appliedOn, "BaseAdd"),
                       new { Type = typeof(ConfigurationElement) }).First();

            // The entry holds the removal method, the name, the undo method and the removed
            // element, so undo can add that same element object back.
            Command.CommandHelpers.HasAddedItemToList(section, appliedOn, method, nameValue, undoMethod, section.ConfigurationElement, Command.TypeChange.Remove);
            
            (itemSection as ElementSection).Items.Remove(section);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <param name="remove">Description and action of the class to use to remove this element</param>
        /// <param name="section">Original element</param>
        private void ExecuteRemoveWithConfigurationElement(IElementAction remove, IElementSection section)
        {
            MethodInfo method = remove.Method;

            // Unlike the string variant, this one removes the tree node first, then records the
            // history entry, and only then runs the removal on the configuration.
            IElementSection itemSection = section.ParentItem;
            
            (itemSection as ElementSection).Items.Remove(section);

            // FirstOrDefault leaves undoMethod null when the parent has no such BaseAdd; the loop
            // below can still supply a method.
            MethodInfo undoMethod = Templates.Boxs.AccessPrivateProperties.Where(
                       Templates.Boxs.AccessPrivateProperties.GetMethod(itemSection.ConfigurationElement, "BaseAdd"),
                       new { Type = typeof(ConfigurationElement) }).FirstOrDefault();
            // The item's own Remove action, when it has one, supplies the method that is recorded
            // for undo; otherwise the parent's BaseAdd puts the item back.
            foreach (var action in section.ButtonActions)
                if (action.TypeAction == EnumAction.Remove)
                {
                    undoMethod = action.Method;
                    break;
                }
            // The recorded target is the parent's configuration element, the same object the
            // removal below is invoked on.
            Command.CommandHelpers.HasAddedItemToList(section, section.ParentItem.ConfigurationElement, method, undoMethod, section.ConfigurationElement, Command.TypeChange.Remove);

            
            // The child's ConfigurationElement is passed as the one argument to the parent's
            // removal method.
            method.Invoke(section.ParentItem.ConfigurationElement, new object[] { section.ConfigurationElement });
        }
        #endregion

        /// <summary>
        /// Close File
        /// </summary>
        public void Close()
        {
            // The configuration is closed first; the history handler is then detached so the old
            // history stops driving CanUndo and CanRedo.
            Datas.CloseConfiguration();
            Datas.ListeChange.PropertyChanged -= ListeChange_PropertyChanged;
            // When a job queue exists, it is cleared and the job runner is flagged to close, which
            // drops any load job still waiting.
            if (nortenia.Factories.Jober._Jobs != null)
            {
                nortenia.Factories.Jober._Jobs.Clear();
                Datas.jobs.Close = true;
            }
        }
        
       

        #region Drag and drop functions
        /// <summary>
        /// Accepts the drag as a copy when any dropped path is an existing .dll or .config file. A
        /// name ending in .config.config is refused, so app.exe.config is offered but
        /// app.exe.config.config is not.
        /// </summary>
        private void TreeRoot_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string file in filenames)
                {
                    if (file.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || (file.EndsWith(".Config", StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".Config.Config", StringComparison.OrdinalIgnoreCase)))
                        if (File.Exists(file))
                        {
                            // Set Effects to notify the drag source 
                            // of a valid drop target.
                            e.Effects = DragDropEffects.Copy;
                            return;
                        }
                }
            }
            // Any other drag, including one that carries text only, is refused while it is over
            // the tree.
            e.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// Dropped files are checked in order and only the first usable one is acted on: an
        /// existing .config goes to PolicyDrop, and an existing .dll goes to AddSection.
        /// </summary>
        private void TreeRoot_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string file in filenames)
                {
                    if (file.EndsWith(".Config", StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".Config.Config", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!File.Exists(file))
                            continue;
                        PolicyDrop(file);
                        return;
                    }
                    else if (file.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && File.Exists(file))
                    {
                        AddSection(file);
                        return;
                    }
                }
            }
            // Dropped text is treated as a path and reached only when no dropped file was used.
            // Only an existing .config path is loaded, and any error while reading the text is
            // ignored.
            if (e.Data.GetDataPresent(DataFormats.Text, true) == true)
            {
                string path;
                try
                {
                    path = (String)e.Data.GetData(DataFormats.Text);
                    if (!String.IsNullOrEmpty(path))
                    {
                        if (path.EndsWith(".Config", StringComparison.OrdinalIgnoreCase) && !path.EndsWith(".Config.Config", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!File.Exists(path))
                                return;

                            Load(path);
                        }
                        return;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Dropping the file that is already open asks before reloading; answering No leaves the
        /// current tree as it is. Any other .config file is loaded straight away.
        /// </summary>
        private void PolicyDrop(string item)
        {
            if (Datas.FileConfiguration != null && item == Datas.FileConfiguration.FullName)
            {
                if (MessageBox.Show("Do you want reload the configuration.", "Configuration file changed", MessageBoxButton.YesNo,
                    MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    ConfigEdit.Load(item);
            }
            else
            {
                Load(item);
            }


        }

        private void TreeRoot_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Each message row's button carries its MessageText in Tag, and Run is called on that
        /// message.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            (((Button)sender).Tag as MessageText).Run();
        }
        #endregion

        /// <summary>
        /// Shows,Hides or Inherit grand childrens depending on visiblity parameter
        /// </summary>
        /// <param name="etat"></param>
        public void ShowInherits(Visibility etat)
        {
            // An empty tree, before any file is loaded, is left as it is.
            if (TreeRoot.Items.Count > 0)
                ShowHide(TreeRoot.Items[0] as ElementSection, etat);
        }

        /// <summary>
        /// Each child is first made visible. A section the file does not declare
        /// (ElementInformation.IsPresent false) then takes the requested visibility. A group is
        /// handled recursively and takes that visibility as well when none of its children is still
        /// visible; with Collapsed, a group holding only undeclared sections collapses, while a
        /// group with one declared section stays visible.
        /// </summary>
        private void ShowHide(ElementSection node, Visibility visibility)
        {
            foreach (ElementSection section in node.Items)
            {
                // default
                section.Visibility = System.Windows.Visibility.Visible;
                if (
                    section.ConfigurationElement != null &&
                    section.ConfigurationElement is System.Configuration.ConfigurationSection &&
                    section.ConfigurationElement.ElementInformation.IsPresent == false)
                {
                    section.Visibility = visibility;
                }

                if (section.HasGroup)
                {
                    ShowHide(section, visibility);
                    bool found = false;
                    foreach (ElementSection child in section.Items)
                    {
                        if (child.Visibility == System.Windows.Visibility.Visible)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        section.Visibility = visibility;
                }
            }
        }
    }
}
