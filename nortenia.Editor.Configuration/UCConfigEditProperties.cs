/*
 * Holds the editor's bindable state and reacts to tree selection. A new selection clears the four
 * button flags, fills the property grid through BuildProperties and the property list through
 * LoadConfig, and then ShowButton turns flags on from the node's own actions and from its parent's
 * IsForChildren actions. Each flag setter raises PropertyChanged only when its value actually
 * changes. CanUndo and CanRedo copy the history's state whenever the history raises
 * PropertyChanged. Static members keep the last constructed control, its property list, the root
 * node and the selected node so that other code can reach them.
 */
using System;
using System.Diagnostics;
using System.Configuration;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;



namespace nortenia.Editor.Configuration
{
    public partial class UCConfigEdit
    {
        bool _SectionCanRemove;
        /// <summary>
        /// Indicates wether this composant can be remove from the configuration
        /// </summary>
        public bool SectionCanRemove
        {
            get { return _SectionCanRemove; }
            set
            {
                // Only a real change raises PropertyChanged, so the reset on each selection
                // notifies only the flags that had been true.
                if( _SectionCanRemove != value )
                {
                    _SectionCanRemove = value;
                    PropertyChange( "SectionCanRemove" );
                }
            }
        }
        public bool _ItemCanRemove;
        /// <summary>
        /// Indicates wether this composant can be remove from the configuration
        /// </summary>
        public bool ItemCanRemove
        {
            get { return _ItemCanRemove; }
            set
            {
                if( _ItemCanRemove != value )
                {
                    _ItemCanRemove = value;
                    PropertyChange( "ItemCanRemove" );
                }
            }
        }
        public bool _ItemCanEdit;
        /// <summary>
        /// Indicates wether this composant can be edited
        /// </summary>
        public bool ItemCanEdit
        {
            get { return _ItemCanEdit; }
            set
            {
                if( _ItemCanEdit != value )
                {
                    _ItemCanEdit = value;
                    PropertyChange( "ItemCanEdit" );
                }
            }
        }
        public bool _ItemCanAdd;
        /// <summary>
        /// Indicates wether an item can be added to this composant
        /// </summary>
        public bool ItemCanAdd
        {
            get { return _ItemCanAdd; }
            set
            {
                if( _ItemCanAdd != value )
                {
                    _ItemCanAdd = value;
                    PropertyChange( "ItemCanAdd" );
                }
            }
        }


        /// <summary>
        /// Runs for any property change the history reports, and both flags are read again together
        /// each time.
        /// </summary>
        private void ListeChange_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            CanUndo = Datas.ListeChange.CanUndo;
            CanRedo = Datas.ListeChange.CanRedo;
        }

        public bool _CanUndo;
        /// <summary>
        /// Indicates wether this composant can be undo from the configuration
        /// </summary>
        public bool CanUndo
        {
            get { return _CanUndo; }
            set
            {
                if( _CanUndo != value )
                {
                    _CanUndo = value;
                    PropertyChange( "CanUndo" );
                }
            }
        }

        public bool _CanRedo;
        /// <summary>
        /// Indicates wether this composant can be redo from the configuration
        /// </summary>
        public bool CanRedo
        {
            get { return _CanRedo; }
            set
            {
                if( _CanRedo != value )
                {
                    _CanRedo = value;
                    PropertyChange( "CanRedo" );
                }
            }
        }

        /// <summary>
        /// To call Undo of last configuration change 
        /// </summary>

        public void Undo()
        {
            // Undo and Redo act on the shared history in Datas; the flags are updated through
            // ListeChange_PropertyChanged rather than here.
            Datas.ListeChange.Undo();
        }
        /// <summary>
        /// To call Redo of previous configuration change 
        /// </summary>
        public void Redo()
        {
            Datas.ListeChange.Redo();
        }




        private void TreeRoot_SelectedItemChanged( object sender, RoutedPropertyChangedEventArgs<object> e )
        {
            // Flags and SelectedItem are reset before the null check, so clearing the selection
            // disables every button and leaves no item selected.
            SectionCanRemove = false;
            ItemCanRemove = false;
            ItemCanEdit = false;
            ItemCanAdd = false;
            _selectedItem = null;
            if( e.NewValue == null )
                return;

            ElementSection newValue = e.NewValue as ElementSection;

            // The property grid is filled before the ConfigurationElement check, so groups and
            // other nodes without one still show their properties.
            BuildProperties( ( ElementSection ) e.NewValue );
            // The list is cleared first so that a failed load does not leave the previous
            // element's properties; with no rows shown, Undo and Redo set the value directly.
            newValue.Children = myproperties.LoadConfig( null );
            // A node with no ConfigurationElement stops here: no item is remembered as selected
            // and no button is enabled.
            if( newValue.ConfigurationElement == null )
                return;

            if( newValue.ConfigurationElement != null)
            {
                try
                {
                    // If LoadConfig throws, the catch clears the remove and edit flags, shows the
                    // exception, and SelectedItem stays null.
                    newValue.Children = myproperties.LoadConfig( newValue );                    
                    _selectedItem = newValue;
                    ShowButton( newValue );
                }
                catch( Exception exp )
                {
                    SectionCanRemove = false;
                    ItemCanRemove = false;
                    ItemCanEdit = false;
                    MessageBox.Show( exp.Message + "\n" + exp.StackTrace );
                }
            }
        }

        /// <summary>
        /// A node whose CanDel is false gets no remove or edit button. A deletable section gets
        /// Remove Section. Any other deletable element takes Edit and Remove from its own actions,
        /// and Remove from its parent's IsForChildren actions as well. Add depends only on the
        /// node's own AddNewElement actions, whatever CanDel is.
        /// </summary>
        private void ShowButton(ElementSection section)
        {
            ItemCanAdd = false;
            if( !section.CanDel )
            {

            }
            else if (section.ConfigurationElement is ConfigurationSection)
            {
                SectionCanRemove = true;
            }
            else
            {
                foreach (nortenia.Configuration.IElementAction action in section.ButtonActions)
                {
                    if (!action.IsForChildren)
                    switch (action.TypeAction)
                    {
                        case nortenia.Configuration.EnumAction.AddNewElement:
                            break;
                        case nortenia.Configuration.EnumAction.Edit:
                            ItemCanEdit = true;
                            break;
                        case nortenia.Configuration.EnumAction.Remove:
                            ItemCanRemove = true;
                            break;
                    }
                }
                // The parent's IsForChildren actions apply to this node, so a parent that can
                // remove its children makes each child removable.
                foreach (nortenia.Configuration.IElementAction action in section.ParentItem.ButtonActions)
                {
                    if (action.IsForChildren)
                        switch (action.TypeAction)
                        {
                            case nortenia.Configuration.EnumAction.AddNewElement:
                                break;
                            case nortenia.Configuration.EnumAction.Edit:
                                break;
                            case nortenia.Configuration.EnumAction.Remove:
                                ItemCanRemove = true;
                                break;
                        }
                }

            }
            foreach (nortenia.Configuration.IElementAction action in section.ButtonActions)
            {
                if (!action.IsForChildren)
                switch (action.TypeAction)
                {
                    case nortenia.Configuration.EnumAction.AddNewElement:
                        ItemCanAdd = true;
                        break;
                    case nortenia.Configuration.EnumAction.Edit:
                        break;
                    case nortenia.Configuration.EnumAction.Remove:
                        break;
                }
            }
        }

        private void BuildProperties( ElementSection section )
        {
            ConfigurationElement element = section.ConfigurationElement;
            if( element != null )
            {
                if( element is System.Configuration.ConfigurationSection )
                {
                    // Sections show their SectionInformation, other elements their
                    // ElementInformation, and groups the group itself; a node with none of these
                    // empties the grid.
                    MySectionProeperties.SelectedObject = new PropertiesSection( element as ConfigurationSection );
                }
                else
                {
                    MySectionProeperties.SelectedObject = new PropertiesElement(element.ElementInformation);                    
                }
            }
            else
            {
                if( section.HasGroup )
                {
                    MySectionProeperties.SelectedObject = section.Group;
                }
                else
                {
                    MySectionProeperties.SelectedObject = null;
                }
            }
        }

      

        /// <summary>
        /// Shows the description of the row just selected in the property list; an empty or null
        /// description clears the label. Selecting anything other than a ConfigProperty leaves the
        /// label unchanged.
        /// </summary>
        private void SelectionChangedEventHandler( object sender, SelectionChangedEventArgs e )
        {
            if( e.AddedItems.Count > 0 && e.AddedItems[0] is Editor.Configuration.Data.ConfigProperty )
            {
                nortenia.Editor.Configuration.Data.ConfigProperty prop = ( nortenia.Editor.Configuration.Data.ConfigProperty ) e.AddedItems[0];
                if( !string.IsNullOrEmpty( prop.Description ) )
                {
                    LabelDescription.Text = prop.Description;
                }
                else
                {
                    LabelDescription.Text = string.Empty;
                }
            }
        }
    

        /// <summary>
        /// Сhanges event declenched when a information change in the application
        /// </summary>
        protected void PropertyChange( string propertyName )
        {

            if( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
        }

        /// <summary>
        /// Сhanges event declenched when a information change in the application
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = null;

        /// <summary>
        /// Lists the rows of the static property list through its DataContext. The DataContext must
        /// be enumerable, and each item must be a ConfigProperty or the cast throws.
        /// </summary>
        public static IEnumerable<nortenia.Editor.Configuration.Data.ConfigProperty> PropertiesListe
        {
            get
            {
                foreach( nortenia.Editor.Configuration.Data.ConfigProperty prop in (System.Collections.IEnumerable)_myproperties.DataContext )
                    yield return prop;
            }
        }

        /// <summary>
        /// Each UCConfigEdit constructor overwrites these statics, so when several instances exist
        /// they refer to the last one built.
        /// </summary>
        static LstBox _myproperties;
        /// <summary>
        /// Set only by TreeRoot_SelectedItemChanged, to null at the start of each selection change
        /// and to the node once its properties have loaded.
        /// </summary>
        static nortenia.Configuration.IElementSection _selectedItem = null;
        public static nortenia.Configuration.IElementSection SelectedItem
        {
            get { return _selectedItem; }

        }


     
        static UCConfigEdit _configEdit;

        public static UCConfigEdit ConfigEdit
        {
            get { return _configEdit; }
        }

        /// <summary>
        /// Set by LoadConfig to the root node of the loaded file.
        /// </summary>
        public static ElementSection Items
        {
            get;
            private set;
        }

        /// <summary>
        ///  Global proeprities set about configuration Settings
        /// </summary>
        public Editor.Configuration.ConfigurationProperties.ConfigurationsPropertiesSettings ListeProperties
        {
            // Settings are stored per full file name in Datas.ConfigurationsProperties. With no
            // open file, a new settings object is created on every call.
            get
            {
                if (Datas.FileConfiguration != null && !string.IsNullOrEmpty(Datas.FileConfiguration.FullName))
                    return Datas.ConfigurationsProperties[Datas.FileConfiguration.FullName];
                else
                    return new ConfigurationProperties.ConfigurationsPropertiesSettings();
            }
        }
    }
}
