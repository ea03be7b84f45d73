using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using nortenia.Factories;
using nortenia.Types.LazyLoading;


namespace nortenia.Editor.Configuration.formWpf
{
    /// <summary>
    /// Logique d'interaction pour SelectAssembly.xaml
    /// </summary>
    public partial class SelectAssembly : Window
    {
        /// <summary>
        /// Constructeur de la boite de dialogue, on peut lui passer en paramètre un fichier ou plusieurs.
        /// Dans ce cas, on recherche les répertoires des fichiers à charger contenant les types recherchés;
        /// </summary>
        /// 
        public SelectAssembly(IEnumerable<DirectoryInfo> dirs, TypeContraint isolateType)
        {
            // The root tree node holds the type constraint; Ok stays disabled until a full type
            // can be built from it.
            InitializeComponent();
            _IsolateType = isolateType;


            _dirs = dirs;
            this.button1.IsEnabled = false;
            TreeViewItemSelected = new DisplayTypeConstructor( _IsolateType, null);
            this.TreeSelectType.Items.Add(TreeViewItemSelected);
            this.LstFile.ItemsSource = Datas.ListeAssemblies;
        }

        /// <summary>
        /// Each non-empty file name adds its folder to the search list; empty entries are skipped.
        /// </summary>
        public SelectAssembly(IEnumerable<DirectoryInfo> dirs, TypeContraint isolateType, params String[] filenames)
            : this(dirs, isolateType)
        {
            _filenames = filenames;
            foreach (String file in _filenames)
            {
                if (!String.IsNullOrEmpty(file))
                {
                    FileInfo fileinfo = new System.IO.FileInfo(file);
                    AddDirectory(fileinfo.Directory);
                }
            }
            // Each listed assembly goes through FilterLoadAssembly; a file passed here is chosen,
            // so its types are listed when the dialog opens.
            foreach (AssemblyNamespace assembly in Datas.ListeAssemblies.ToList())
                if (FilterLoadAssembly(assembly) && _filenames.Contains(assembly.Filename))
                    this.LstFile.SelectedItem = assembly;
        }

        public event EventHandler<AddEventArgs> FileAdded;
        /// <summary>
        /// Ajoute un répertoire de ressources d'assemblies
        /// </summary>
        /// <param name="newdirectory"></param>
        public void AddDirectory(System.IO.DirectoryInfo newdirectory)
        {
            // Types are loaded for the new folder alone, then again for every registered folder
            // once it is added.
            Datas.LoadTypes(new List<DirectoryInfo>() { newdirectory });
            if (!Datas.DirectoriesSearch.ContainsKeyFrom(newdirectory))
            {
                Datas.DirectoriesSearch.Add(newdirectory);
            }
            Datas.LoadTypes(Datas.DirectoriesSearch);
        }

        private void Lazy_ErrorsEvent(object sender, ErrorEventArgs e)
        {
        }


        /// <summary>
        /// Evaluation lors du chargement du nouveau type de quels assemblies doivent être chargés
        /// 1 - Initialiser et Charger tous les assemblies contenant des objets du type précisé
        /// 2 - Initialiser tous les assemblies de fichiers.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public bool FilterLoadAssembly(AssemblyNamespace assembly)
        {

            // A file passed to the constructor is queued to initialize and then load types, in
            // that order, and is accepted at once.
            if (_filenames != null)
            {
                //l'assembly est celui du ou des fichiers passés en paramètres...
                foreach (String file in _filenames)
                {
                    if (!String.IsNullOrEmpty(file))
                        if (assembly is AssemblyFileNamespace)
                            if (assembly.Filename == file)
                            {
                                assembly.MustLoad = true;
                                Datas.jobs.Add(new Action(() => { assembly.Initialize(); }));
                                Datas.jobs.Add(new Action(() => { assembly.LoadTypes(); }));
                                return true;
                            }
                }
            }
            bool loadok = false;
            // Otherwise an assembly that is not loaded yet is marked to load only when the
            // constraint type's assembly full name starts with its single name.
            if (this._IsolateType != null)
            {
                if (!assembly.Loaded)
                {
                    string fullname = this._IsolateType._type.Assembly.FullName;

                    loadok = fullname.StartsWith(assembly.SingleName);
                    if (loadok)
                        assembly.MustLoad = true;
                }
            }

            return loadok;

        }
        /// <summary>
        /// With no constraint every type passes. A valid type is still offered to FileAdded
        /// subscribers, and any of them can exclude it by setting Cancel.
        /// </summary>
        private bool Filter(Type type)
        {
            if (this._IsolateType == null) return true;
            if (this.TreeViewItemSelected.Contraint.IsValid(type))
            {
                AddEventArgs e = new AddEventArgs() { Cancel = false, Tag = type, Context = "file" };
                if (this.FileAdded != null)
                    this.FileAdded(this, e);
                return !e.Cancel;
            }
            return false;

        }
        private IEnumerable<DirectoryInfo> _dirs;
        private String[] _filenames;

        /// <summary>
        /// Matching ignores case; an empty search text matches everything.
        /// </summary>
        private bool FilterText(object c)
        {
            DescType s = c as DescType;
            string text = String.Empty;
            try { text = this.textSearch.Text; }
            catch (Exception) { };
            if (String.IsNullOrEmpty(text)) return true;
            return s.Type.FullName.ToLower().Contains(this.textSearch.Text.ToLower());
        }

        /// <summary>
        /// Choix sur une fichier, il faut retourner tous les types existants dans ce fichier.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LstFile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selecting a file initializes it on demand; types are loaded only if initialization
            // succeeded without error, and files already in error are not retried.
            if (e.AddedItems.Count == 0)
                return;
            AssemblyNamespace assembly = e.AddedItems[0] as AssemblyNamespace;
            if (!assembly.Initialized && !assembly.IsInError)
            {
                assembly.Initialize();
                if (assembly.Initialized && !assembly.IsInError)
                {
                    // A missing reference leaves the file unloaded and its files are shown.
                    try { assembly.LoadTypes(); }
                    catch (ListException ex) { MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error); }
                }
            }
            this.LstType.ItemsSource = assembly;

            // The type list is filtered by the selected tree node's constraint.
            ICollectionView result = System.Windows.Data.CollectionViewSource.GetDefaultView(assembly);
            if (result.CanFilter)
                result.Filter = delegate(object c)
                {
                    return this.Filter((Type)c);
                };
        }

        /// <summary>
        /// Evenement appellé lors de l'abandon du choix
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, RoutedEventArgs e)
        {

            this.Close();
        }
        public Type TypeRetour { get; set; }
        public String Retour { get; set; }
        /// <summary>
        /// Evenement appellé lors du choix du type de l'objet à charger
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The returned type is built from the root node, not the selected one, so generic
            // arguments chosen in child nodes are included.
            this.TypeRetour = (this.TreeSelectType.Items[0] as DisplayTypeConstructor).build();
            Retour = this.TypeRetour.AssemblyQualifiedName;
            this.Close();
        }

        /// <summary>
        /// Evenement appellé lorsque le type est modifié -- MAJ du titre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LstType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // build is tried here only to see whether the selection is complete; any failure
            // leaves Ok disabled.
            this.Title = this.SelectedItem;
            Type selected = this.LstType.SelectedItem as Type;
            TreeViewItemSelected.SelectedType = selected;
            this.button1.IsEnabled = false;
            try
            {
                (TreeSelectType.Items[0] as DisplayTypeConstructor).build();
                this.button1.IsEnabled = true;
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Empty when nothing is selected, otherwise the assembly-qualified name, which is used as
        /// the window title.
        /// </summary>
        private string SelectedItem
        {
            get
            {
                if (this.LstType.SelectedItem == null)
                    return String.Empty;
                return (this.LstType.SelectedItem as Type).AssemblyQualifiedName;
            }
        }

        /// <summary>
        /// Every chosen library adds its folder both to the saved library list and to the current
        /// search.
        /// </summary>
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.InitialDirectory = Datas.FileConfiguration.Directory.FullName;
            dialog.Filter = "Libraries file (*.dll)|*.dll";
            dialog.ShowDialog(this);
            Stream[] pathstream = dialog.OpenFiles();
            foreach (Stream filestream in pathstream)
            {
                FileStream file = (FileStream)filestream;
                FileInfo fileinfo = new System.IO.FileInfo(file.Name);
                Datas.AddDirectoryLibrary(fileinfo.Directory);
                AddDirectory(fileinfo.Directory);
            }

        }

        /// <summary>
        /// Filters the assembly list by name each time the search text changes.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ICollectionView result = System.Windows.Data.CollectionViewSource.GetDefaultView(Datas.ListeAssemblies);
            if (result.CanFilter)
                result.Filter = delegate(object c) { return this.FilterFullAssembly((AssemblyNamespace)c); };
        }

        /// <summary>
        /// A double click on a type acts like Ok, but only when a type is selected and Ok is
        /// enabled, that is when the full type can be built.
        /// </summary>
        private void TypeDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.LstType.SelectedItem == null || !this.button1.IsEnabled)
                return;
            this.button1_Click(this, null);
        }

        private bool FilterFullAssembly(AssemblyNamespace assembly)
        {
            string text = String.Empty;
            try { text = this.textSearch.Text; }
            catch (Exception) { };
            if (String.IsNullOrEmpty(text)) return true;
            return assembly.Name.ToLower().Contains(this.textSearch.Text.ToLower());
        }

        /// <summary>
        /// Initializes and loads every assembly that is neither initialized nor in error.
        /// </summary>
        private void LoadAll(object sender, RoutedEventArgs e)
        {
            foreach (AssemblyNamespace assembly in Datas.ListeAssemblies)
            {
                if (!assembly.Initialized && !assembly.IsInError)
                {
                    assembly.Initialize();
                    if (assembly.Initialized && !assembly.IsInError)
                    {
                        // A file with a missing reference stays unloaded and its files are shown;
                        // the others still load.
                        try { assembly.LoadTypes(); }
                        catch (ListException ex) { MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error); }
                    }
                }
            }
        }

        /// <summary>
        /// The selected node becomes the current constraint, and the type list is filtered again
        /// against it; with no file selected there is no view, so nothing is filtered.
        /// </summary>
        private void TreeNodeSelectedChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (!this.TreeSelectType.IsEnabled)
                return;
            this.TreeViewItemSelected = (DisplayTypeConstructor)TreeSelectType.SelectedItem;
            this.txtbox.Content = TreeViewItemSelected.Contraint.Description;
            AssemblyNamespace assembly = (AssemblyNamespace)this.LstFile.SelectedItem;
            ICollectionView result = System.Windows.Data.CollectionViewSource.GetDefaultView(assembly);
            if (result == null)return;
            if (result.CanFilter)
                result.Filter = delegate(object c)
                {
                    return this.Filter((Type)c);
                };
        }
        private TypeContraint _IsolateType;

        public DisplayTypeConstructor TreeViewItemSelected { get; set; }

    }
}
