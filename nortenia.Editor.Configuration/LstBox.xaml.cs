namespace nortenia.Editor.Configuration
{
    using System;
    using System.Configuration;
    using System.Windows;
    using System.Windows.Controls;
    using nortenia.Configuration;
    using nortenia.Editor.Configuration.Data;

    /// <summary>
    /// Interaction logic for LstBox.xaml
    /// </summary>
    public partial class LstBox : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LstBox"/> class.
        /// </summary>
        public LstBox()
        {
            this.InitializeComponent();
        }

        public ConfigPropertiesCollection LoadConfig(ElementSection section)
        {
            ConfigPropertiesCollection data = null;

            // A null section or an element-less section clears the DataContext, leaving the list
            // empty.
            if (section != null && section.ConfigurationElement != null)
            {
                data = new ConfigPropertiesCollection(section);
            }

            this.DataContext = data;
            return data;
        }

        // browse
        private void RunEditor(object sender, RoutedEventArgs e)
        {
            // Each template binds its own ConfigProperty to Tag, so the handler finds its property
            // without walking the DataContext.
            ConfigProperty property = (sender as Button).Tag as ConfigProperty;
            property.RunEditor();
        }

        private void Validator(object sender, TextChangedEventArgs e)
        {
            ConfigProperty property = (sender as TextBox).Tag as ConfigProperty;
            // Called on every keystroke with the whole current text.
            property.Validator((sender as TextBox).Text);
        }

        /// <summary>
        /// Handles the SelectionChanged event of the ComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection also fires when items are only deselected; the new value is written only
            // when an item was chosen.
            if (e.AddedItems.Count > 0)
            {
                ComboBox comboBox = sender as ComboBox;
                TemplateListeSelector template = (TemplateListeSelector)comboBox.Tag;
                template.Value = ((Facad)e.AddedItems[0]).Property1;
            }
        }

        #region event
        /// <summary>
        /// Occurs when [selection changed event handler].
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChangedEventHandler;

        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The ListBox selection is passed on to subscribers with the original sender and event
            // data; nothing happens with no subscriber.
            if (this.SelectionChangedEventHandler != null)
            {
                this.SelectionChangedEventHandler(sender, e);
            }
        }
        #endregion
    }
}
