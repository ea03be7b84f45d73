using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using nortenia.Helpers;
using nortenia.Editor.Configuration.Messages;
using nortenia.Configuration;
using nortenia.Editor.Configuration.Data;
using nortenia.Collections;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO;
using System.Configuration;
using System.Xml.Linq;
using System.Linq;
using System.Reflection;
using nortenia.Editor.Configuration.Templates;
using nortenia.Editor.Configuration.formWpf;
using nortenia.Editor.Configuration.Command;

namespace nortenia.Editor.Configuration
{
    /// <summary>
    /// Logique d'interaction pour UCConfigEdit.xaml
    /// </summary>
    public partial class UCConfigEdit : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Static so that other classes can reach the dispatcher; each new instance overwrites it,
        /// so it refers to the most recently constructed control.
        /// </summary>
        private static Dispatcher _dispatcher;
        public UCConfigEdit()
        {

            InitializeComponent();

            // The static fields are set from this instance so that PropertiesListe, ConfigEdit and
            // UniqueDispatcher work without a reference; a second instance replaces them.
            _myproperties = myproperties;
            myproperties.SelectionChangedEventHandler += SelectionChangedEventHandler;
            _dispatcher = this.Dispatcher;
            _configEdit = this;

            StatutList.ItemsSource = Datas.Messages;

            // A fresh command manager is created per instance, so undo and redo history never
            // survives a new control; CanUndo and CanRedo follow its PropertyChanged events.
            Datas.ListeChange = new Editor.Configuration.Command.CommandManager();
            Datas.ListeChange.PropertyChanged += ListeChange_PropertyChanged;
            CanUndo = false;
            CanRedo = false;
        }
        
        static public Dispatcher UniqueDispatcher
        {
            get { return _dispatcher; }
        }
        



        /// <summary>
        /// Initialization of the command associating a file .config to the App.execepath . 
        /// A message is send for resolving any dependency to other document to identify .configSections tags inside .config file.
        /// </summary>
        /// <param name="environment"></param>
        [STAThread()]
        public bool Init(string[] environment)
        {

        // Init subscribes to Datas.PropertyChanged on every call, so calling it twice adds the
        // handler twice and each "File" change then posts two messages.
        Parameters.ModeEdit = true;
           
            Datas.PropertyChanged += new PropertyChangedEventHandler(Datas_PropertyChanged);

            // environment follows the command-line layout where index 0 is the executable, so the
            // config path is index 1; with fewer than two entries nothing is loaded and false is
            // returned.
            if( environment.Count() < 2 )
            {
                return false;
            }

            /// get the config path
            String configPath = environment[1];

            

            return Load( configPath );
        }

        #region Event management
        void Datas_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if( e.PropertyName == "File" )
            {
                // When the opened file changes, a closable information message naming the full
                // path is listed; its action removes the message from the list it belongs to.
                MessageText message = new Messages.MessageText( Datas.Messages, Datas.FileConfiguration.FullName, TypeMessage.Information );
                message.Label = Properties.Resources.Close;
                message.action = () =>
                {
                    message.List.Remove(message);
                };
                Datas.Messages.Add( message );
            }
            // Every Datas property change is forwarded under the same name, so bindings on this
            // control see Datas changes.
            PropertyChange( e.PropertyName );
        }
        #endregion

        /// <summary>
        /// Load a file .config and generate controls into the treeroot
        /// </summary>
        /// <param name="filename"></param>
        public bool Load( String filename )
        {
            // The tree is emptied before the file is opened, so a failed open leaves an empty tree
            // rather than the previous file.
            TreeRoot.Items.Clear();
            
            Datas.ClearDirectoriesLibrairies();

            // LoadConfig is queued before the configuration is opened but only runs when the jobs
            // start, after OpenConfiguration succeeded; if opening fails, the queued job is
            // dropped, so a later load does not build the tree twice.
            Datas.jobs.Add( () =>
            {
                LoadConfig();
            } 
            );
            if( !Datas.OpenConfiguration( filename ) )
            {                
                nortenia.Factories.Jober._Jobs.Clear();
                MessageBox.Show( Datas.LastError.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Stop );
                return false;
            }

            // Jobs run through this control's dispatcher because LoadConfig adds items to the
            // TreeView, which must happen on the UI thread.
            Datas.jobs.Start( this.Dispatcher, true );


            return true;
        }

        /// <summary>
        /// Load all the configuration 
        /// </summary>
        private void LoadConfig()
        {
             /// builds the first element, the root of the file config.
            System.Configuration.ConfigurationSectionCollection sections = Datas.Configuration.Sections;
            // Assemblies declaring the sections are loaded first so that the section types can be
            // resolved when the tree is built.
            TestConfigByXml(Datas.FileConfiguration);
            // The root node wraps all sections under the file name; the later group nodes are
            // added beneath it.
            ElementSection primaire = new ElementSection(null, sections, Datas.FileConfiguration.Name, 20);
            TreeRoot.Items.Add( primaire );

            UCConfigEdit.Items = primaire;

            // Each key is wrapped in pipes so that Contains matches a whole name exactly and never
            // a fragment of a longer key.
            string[] excludedGroups = new string[] { "|webRequestModules|" , "|system.windows.forms|" , "|uri|" , "|system.diagnostics|" , "|authenticationModules|", 
                "|connectionManagement|" , "|protocols|" , "|httpModules|" , "|webControls|" , "|deviceFilters|" , "|partialTrustVisibleAssemblies|",
                "|urlMappings|" , "|clientTarget|" , "|webParts|" , "|sqlCacheDependency|" , "|outputCacheSettings|" , "|defaultProxy|" , "|mobileControls|", 
                "|customErrors|" , "|healthMonitoring|" , "|pages|" , "|system.serviceModel.activation|", 
                "|compilation|" , "|webServices|", "|LockAllAttributesExcept|" , "|LockElements|" , "|LockAllElementsExcept|" , "|LockAllAttributesExcept|",
                "|LockAttributes|" , "|system.web.extensions|" , "|system.serviceModel|" , "|CurrentConfiguration|" , "|ElementInformation|" , 
                "|BindingCollectionElement|" , "|SectionInformation|" , "|EndpointCollectionElement|" , "|CustomBindingElementCollection|"
            };


            /// adds the section groups to the root
            foreach (string key in Datas.Configuration.SectionGroups.Keys)
            {
                ConfigurationSectionGroup group = Datas.Configuration.SectionGroups[key];
                // Groups that ShowNode rejects are skipped before the exclusion list is checked.
                if (Datas.ShowNode(group))
                {
                    // unwanted section groups 
                    if (excludedGroups.Contains("|" + key + "|"))
                        continue;


                    ElementSection item = new ElementSection(null, group, key, 20);

                    if (item.Ignore)
                        continue;
                    primaire.Items.Add( item );
                }

            }

            // Options are saved only once the whole tree has been built.
            Datas.SaveOptions();
        }

        /// <summary>
        /// Reads the xml of the file and loads the assemblies, found beside it, which declare its sections.
        /// </summary>
        /// <param name="filename"></param>
        private void TestConfigByXml(FileInfo filename)
        {
            
            XDocument doc = XDocument.Load(filename.FullName);
            // Datas.Xml is null when the root element is not "configuration", and then no assembly
            // is loaded.
            Datas.Xml = doc.Element("configuration");


            if (Datas.Xml != null)
            {
                // Every dll under the config's folder and its subfolders is a candidate, matched
                // by file name only.
                List<FileInfo> libraries = filename.Directory.GetFiles("*.dll", SearchOption.AllDirectories).ToList();

                XElement configSections = Datas.Xml.Element("configSections");
                if (configSections != null)
                {
                    foreach (XElement item in configSections.Descendants("section"))
                    {
                        string type = (string)item.Attribute("type");
                        if (!string.IsNullOrEmpty(type) && type.Contains(","))
                        {
                            // The type attribute has the form "TypeName, AssemblyName, ..."; for
                            // "A.B, MyLib" the candidate file is "MyLib.dll". A type without a
                            // comma names no assembly, so no file is looked for.
                            string[] parts = type.Split(',');

                            FileInfo library = null;
                            string libraryName = parts[1] + ".dll";
                            foreach (FileInfo file in libraries)
                            {
                                // The last matching file wins when several subfolders hold a dll
                                // with the same name; the comparison is case-sensitive.
                                if (file.Name == libraryName.Trim())
                                {
                                    library = file;
                                }
                            }
                            if (library != null)
                            {
                                try
                                {
                                    // Load failures are swallowed, so a section whose assembly
                                    // cannot load simply stays unresolved.
                                    Assembly.LoadFile(library.FullName);
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Save the current file
        /// </summary>
        /// <param name="fusion"></param>
        /// <param name="configurationMode"></param>
        /// <param name="forceSave"></param>
        public void Save(bool fusion, ConfigurationSaveMode configurationMode, bool forceSave)
        {
            Datas.SaveConfiguration(fusion, configurationMode, forceSave);
        }
   
    }
}
