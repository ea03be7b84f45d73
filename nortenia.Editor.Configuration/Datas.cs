/*
 * Static state of the configuration editor: the open file and its loaded Configuration, the undo
 * history, the folders searched for assemblies, per-file options kept in config.xml, and user
 * messages. The static constructor builds these shared objects and fills the assembly list from
 * the GAC. OpenConfiguration drives the flow: it offers to save a modified file, registers the
 * file's folder, reads the options, builds the lazy loader over the search folders, then loads the
 * file and starts watching it. Saving writes the options first and then the configuration.
 * PropertyChanged reports File and IsModified with a null sender.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Controls;
using nortenia.Configuration;
using nortenia.Editor.Configuration.Command;
using nortenia.Editor.Configuration.ConfigurationProperties;
using nortenia.Types.LazyLoading;
using nortenia.Editor.Configuration.Templates;
using nortenia.Editor.Configuration.Properties;
using System.ComponentModel;
using nortenia.Helpers;
using System.Windows;
using System.Collections;
using System.Collections.Specialized;
using nortenia.Collections;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Globalization;
using System.Reflection;
using System.Linq.Expressions;
using nortenia.Editor.Configuration.Messages;
using nortenia.Types;
using nortenia.Factories;
using System.Linq;
using System.Text.RegularExpressions;
using System.Security;
using System.Xml;




namespace nortenia.Editor.Configuration
{
    public static  class Datas 
    {
        /// <summary>
        /// Null until the first OpenConfiguration call.
        /// </summary>
        private static System.IO.FileInfo _file;
        /// <summary>
        /// Watches the open file; quit stops it, and lastWriteTime is refreshed after every save.
        /// </summary>
        private static ConfigurationFileSourceWatcher Watcher;
        /// <summary>
        /// These three settings are what the parameterless SaveConfiguration reuses;
        /// OpenConfiguration resets them to no merge, forced save and Modified mode.
        /// </summary>
        private static bool _fusion;
        private static bool _forceSave;
        private static System.Configuration.ConfigurationSaveMode _configurationMode;
        private static bool _isModified;

        /// <summary>
        /// Undo history, cleared after a successful load and after each successful save.
        /// </summary>
        public static CommandManager ListeChange;
        /// <summary>
        /// Keyed by full path, so a folder appears only once; every Add also records the folder in
        /// the current file's options through DirectoriesSearch_CollectionChanged.
        /// </summary>
        public static TableCollection<DirectoryInfo, string> DirectoriesSearch;
        public static ConfigurationsPropertiesCollection ConfigurationsProperties;
        public static Jober jobs;
        public static LazyLoadingHelper Lazy;
        /// <summary>
        /// Maps a section or element name to the icon file shown for it.
        /// </summary>
        public static Hashtable Images;
        public static ObservableCollection<MessageText> Messages;
        /// <summary>
        /// Holds the reason the last load failed and is reset to null after a successful load.
        /// </summary>
        public static Exception LastError;

        public static event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Order matters: DirectoriesSearch exists before its handler is attached, and
        /// ListeAssemblies exists before InsertGac adds the GAC assemblies to it.
        /// </summary>
        static Datas()
        {
            ListeChange = new CommandManager();
            jobs = new Jober();
            Messages = new ObservableCollection<MessageText>();
            DictionaryTemplate.Init();
            Images = new Hashtable();
            Images.Add("connectionStrings", "connexionString.png");
            Images.Add("system.transactions", "system.transaction.png");
            Images.Add("system.net", "system.net.png");
            Images.Add("system.web", "system.web.png");
            Images.Add("caching", "caching.png");
            Images.Add("appSettings", "setting.png");
            Images.Add("configProtectedData", "la-protection-bouclier-icone-4586-32.png");
            Images.Add("system.diagnostics", "diagnostiques.png");
            Images.Add("PerfCounters", "Compteur.png");
            Images.Add("Trace", "loupe.png");
            Images.Add("mailSettings", "smtp.png");
            Images.Add("profile", "profile.png");
            Images.Add("globalization", "globalization.png");
            Images.Add("authentication", "authentifiant-icone-6882-32.png");
            Images.Add("Profiles", "profile.png");
            Images.Add("siteMap", "sitemap.png");
            Images.Add("membership", "Membership.png");
            Images.Add("customErrors", "erreur.png");
            Images.Add("roleManager", "roles.png");
            DirectoriesSearch = new TableCollection<DirectoryInfo, string>(c => c.FullName);
            ListeAssemblies = new ListeAssemblies();
            DirectoriesSearch.CollectionChanged += DirectoriesSearch_CollectionChanged;
            ConfigurationsProperties = new ConfigurationsPropertiesCollection();
            InsertGac();
        }

        #region Properies



        
        public static System.IO.FileInfo FileConfiguration
        {
            get
            {
                return _file;
            }
        }

        public static System.Configuration.ConfigurationSaveMode SaveMode { get; set; }

        /// <summary>
        /// Throws when the file does not exist and returns false when it cannot be parsed. By the
        /// time either happens, the previous file's folders are already cleared, its watcher is
        /// stopped and _file points at the new path; on a parse failure Configuration still holds
        /// the previous object.
        /// </summary>
        public static bool OpenConfiguration(string filename)
        {
            if (_file != null)  //Change Configuration
            {
                if (IsModified)
                {
                    if (System.Windows.MessageBox.Show(Properties.Resources.DoYouWantSaveYourModifications, Properties.Resources.Save, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                        SaveConfiguration();
                }
                // Folders of the previous file are dropped so they are not saved into the options
                // of the new one. The previous file is no longer watched.
                DirectoriesSearch.Clear();
                if (Watcher != null)
                    Watcher.quit = true;
            }

                       
            _fusion               =  false;
            _forceSave            =  true;
            _configurationMode    =  System.Configuration.ConfigurationSaveMode.Modified;           
            _file                     =  new System.IO.FileInfo(filename);

            
            // This check comes after _file is replaced, so a missing file still leaves _file set
            // to the new path.
            if (!_file.Exists)
                throw new Exception(Properties.Resources.FileNotFound);


            // The file's own folder is searched too; the handler skips it, so it never goes into
            // the options, which matters because the file's options entry may not exist yet.
            AddDirectoryLibrary(_file.Directory);

            LoadOptions();

            // LoadOptions returns early when config.xml is missing, so the entry is also made
            // here.
            if (!ConfigurationsProperties.ContainsKey(_file.FullName))            
                ConfigurationsProperties.Add(new ConfigurationsPropertiesSettings() { Filename = _file.FullName });            
           
            
            // For each library (directory), add the potential dlls
            Lazy = new LazyLoadingHelper(DirectoriesSearch, lazy_ErrorsEvent);

            //Load configuration
            if (TryLoad(filename))
            {
                LastError = null;
                Watcher = new ConfigurationFileSourceWatcher(_file);
                // Clearing the history keeps undo from reaching edits made to the previous file.
                ListeChange.Clear();
                PropertyChange("File");
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// The file is opened as the exe configuration at user level None; any exception is wrapped
        /// with a format message, the original kept as inner exception, and turned into false.
        /// </summary>
        private static bool TryLoad(String filename)
        {
            var configMap = new ExeConfigurationFileMap() { ExeConfigFilename = filename };
                       
            try
            {
                Configuration = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                return true;
            }
            catch (Exception ex)
            {
                LastError = new Exception("Wrong format configuration file.\n\n" + ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// The Initialize and LoadTypes jobs are queued with the directory registration between
        /// them and then started; a null list only skips the registration.
        /// </summary>
        public static void LoadTypes(IEnumerable<DirectoryInfo> list)
        {
            jobs.Add(() => ListeAssemblies.Initialize());
            if (list != null)
                foreach (var directory in list)
                    ListeAssemblies.AddDirectorySearch(directory);
            jobs.Add(() => ListeAssemblies.LoadTypes());
            jobs.Start(true);
        }

        /// <summary>
        /// After an open this saves with no merge, a forced save and Modified mode, unless a later
        /// call changed those settings.
        /// </summary>
        public static void SaveConfiguration()
        {
            SaveConfiguration(_fusion, _configurationMode, _forceSave);
        }

        /// <summary>
        /// The settings are stored before the try, so they stick even if saving fails. Options are
        /// written before the configuration, so config.xml is updated even when the configuration
        /// save throws. Errors are shown to the user and not rethrown, and IsModified then stays as
        /// it was.
        /// </summary>
        public static void SaveConfiguration(bool fusion, ConfigurationSaveMode  configurationMode, bool forceSave)
        {
            _fusion = fusion;
            _forceSave = forceSave;
            _configurationMode = configurationMode;
            try
            {
                SaveOptions();
                // Resetting the attributes to Normal clears read-only before the configuration is
                // written.
                _file.Attributes = FileAttributes.Normal;
                Configuration.Save(configurationMode, forceSave);
                Watcher.lastWriteTime = File.GetLastWriteTime(_file.FullName);
                ListeChange.Clear();
                DeleteUpdate();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error on save." + _file.Name + "\n\n" + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public static void SaveOptions()
        {
            // The path follows the process's current directory at call time, not the folder of the
            // edited file.
            var filename = Environment.CurrentDirectory + @"\config.xml";                      
            nortenia.Helpers.Xml.SaveXml(ConfigurationsProperties, filename);
        }

        private static void LoadOptions()
        {
            var filename = Environment.CurrentDirectory + @"\config.xml";
            if (!File.Exists(filename))
                return;

            // Global folders are loaded first, then the ones kept for the current file; folders
            // already present are skipped. The current file's entry is made before any folder is
            // added, since the folder-added handler stores folders under it.
            ConfigurationsProperties = nortenia.Helpers.Xml.LoadXml(ConfigurationsProperties, filename);
            if (_file != null && !ConfigurationsProperties.ContainsKey(_file.FullName))
                ConfigurationsProperties.Add(new ConfigurationsPropertiesSettings() { Filename = _file.FullName });

            // Each Add fires the handler, so a global folder is also copied into the current
            // file's list and config.xml is rewritten.
            foreach (var directoryName in ConfigurationsProperties.Directories)
            {
                if (DirectoriesSearch.ContainsKey(directoryName))
                    continue;
                var path = new DirectoryInfo(directoryName);
                DirectoriesSearch.Add(path);
            }
            if (_file != null)
            {
                foreach (var directoryName in ConfigurationsProperties[_file.FullName].Directories)
                {
                    if (DirectoriesSearch.ContainsKey(directoryName))
                        continue;
                    var path = new DirectoryInfo(directoryName);
                    DirectoriesSearch.Add(path);
                }
            }
        }


        #endregion

        #region Close Configuration

        /// <summary>
        /// Offers to save, then tells the job runner and the watcher to stop; the loaded state
        /// itself is left in place.
        /// </summary>
        public static void CloseConfiguration()
        {
            if (IsModified)
            {
                if (System.Windows.MessageBox.Show(Properties.Resources.DoYouWantSaveYourModifications, Properties.Resources.Save, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    SaveConfiguration();
            }
            jobs.Close= true;
            if (Watcher != null)
                Watcher.quit = true;

        }

        #endregion

        #region Utility

        /// <summary>
        /// Set only by TryLoad after a successful open.
        /// </summary>
        public static System.Configuration.Configuration Configuration { get; private set; }

        /// <summary>
        /// The event fires only on a real change: setting true twice raises IsModified once.
        /// </summary>
        public static bool IsModified
        {
            get
            {
                return _isModified;
            }
            set
            {
                if (_isModified == value)
                    return;
                _isModified = value;
                PropertyChange("IsModified");
            }
        }

        /// <summary>
        /// Both this and DeleteUpdate only reset IsModified; SaveConfiguration uses DeleteUpdate
        /// after a successful save.
        /// </summary>
        public static void ClearUpdate()
        {
            IsModified = false;
        }

        public static void DeleteUpdate()
        {
            IsModified = false;
        }

        /// <summary>
        /// The sender is null because the class is static.
        /// </summary>
        private static void PropertyChange(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(null, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region DLL Search

        public  static ListeAssemblies ListeAssemblies { get; set; }

        /// <summary>
        /// Adds a description of each GAC assembly to ListeAssemblies.
        /// </summary>
        public static void InsertGac()
        {
            var gac = new GlobalAssemblyCash();
            foreach (AssemblyDescription description in gac.Assemblies())
                ListeAssemblies.AddAssemblyDescription(description);
        }

        /// <summary>
        /// Throws when the folder does not exist; a folder already listed under the same full path
        /// is ignored.
        /// </summary>
        public static void AddDirectoryLibrary(DirectoryInfo path)
        {           
            if (!path.Exists)
                throw new Exception(string.Format(CultureInfo.CurrentCulture, Resources.ThePathExist0, path.FullName));
            if (!DirectoriesSearch.ContainsKey(path.FullName))
                DirectoriesSearch.Add(path);
        }

        public static void AddDirectoryLibrary(string path)
        {
            AddDirectoryLibrary(new DirectoryInfo(path));
        }


        internal static void ClearDirectoriesLibrairies()
        {
            if(DirectoriesSearch!=null)
                DirectoriesSearch.Clear();
        }

        /// <summary>
        /// Only additions are handled, so Clear and removals leave the stored options untouched. It
        /// reads FileConfiguration and the file's options entry, so a file must be open and its
        /// entry must exist before any folder is added. The file's own folder is skipped, and
        /// config.xml is rewritten once for each new folder.
        /// </summary>
        private static void DirectoriesSearch_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (DirectoryInfo directory in e.NewItems)
                {
                    if (FileConfiguration.Directory.FullName == directory.FullName)
                        continue;
                    var settings = ConfigurationsProperties[_file.FullName];
                    if (!settings.Directories.Contains(directory.FullName))
                    {
                        settings.Directories.Add(directory.FullName);
                        SaveOptions();
                    }
                }
            }
        }
        #endregion

        #region UI

        public static XElement Xml { get; set; }


        /// <summary>
        /// The only cases hidden are null, DefaultSection, IgnoreSection and any
        /// ConfigurationSection that is not declared; the two final branches both return true, so
        /// everything else is shown.
        /// </summary>
        internal static bool ShowNode(ConfigurationElement element)
        {
            if (element == null)
                return false;

            if (element is DefaultSection)
                return false;

            if (element is IgnoreSection)
                return false;

            if ((element is ConnectionStringsSection) || (element is ConnectionStringSettingsCollection))
                return true;

            if (element is KeyValueConfigurationCollection)
                return true;

            if (element is AppSettingsSection)
                return true;
            
            if (element is ConfigurationSection)
            {                
                var section = (element as ConfigurationSection).SectionInformation;
                if (!section.IsDeclared)
                    return false;
            }
            if (element.ElementInformation.IsPresent)
                return true;

            return true;
        }

        /// <summary>
        /// A group is shown only when it is declared.
        /// </summary>
        internal static bool ShowNode(ConfigurationSectionGroup sectiongroup)
        {
            if (!sectiongroup.IsDeclared)
                return false;
            return true;
        }

        #endregion

        #region Error
        public static void NotifyError(string key, Exception ex)
        {

            var msg = new MessageTextError(Messages, ex.Message, TypeMessage.Error) { Label = Resources.Close, Line = 0 };
            // The lambda captures this very message, so running its action removes that entry from
            // the list it belongs to.
            msg.action = () => msg.List.Remove(msg);
            Messages.Add(msg);
        }


        public static void NotifyError(PropertyInfo prop, Exception ex)
        {
            var msg = new MessageTextError(Messages, ex.Message, TypeMessage.Error) { Label = Resources.Close, Line = 0 };
            msg.action = () => msg.List.Remove(msg);
            Messages.Add(msg);
        }

        public static void lazy_ErrorsEvent(object sender, System.IO.ErrorEventArgs e)
        {
        }

        /// <summary>
        /// For each inner error, collects the single-quoted tokens the pattern finds in its bare
        /// message; when exactly two are found, the first is taken as the section and the second as
        /// a DLL name looked for beside the configuration file.
        /// </summary>
        public static void TraitementError(string key, ConfigurationErrorsException exception)
        {
            foreach (var error in exception.Errors)
            {
                var message = ((ConfigurationErrorsException)error).BareMessage;
                var values = new List<string>();
                foreach(Match match in Regex.Matches(message,"'[a-zA-Z09\\.]*'"))
                    values.Add(match.Value);
                if(values.Count() == 2)
                {
                    var section = values[0];
                    var dllFilename = new FileInfo(FileConfiguration.Directory.FullName  + "\\" + values[1] + ".dll");
                    if (dllFilename.Exists)
                    {
                        
                    }
                }
            }
        }
        #endregion

    }
}
