namespace nortenia.Types.LazyLoading
{
    using System.IO;
    using System.Linq;

    using Collections;

    /// <summary>
    /// The assemblies offered for type selection: the dlls of the search folders, which each
    /// Directory registers in stLDirectories.Assemblies, and the global assembly cache entries.
    /// The last one built is Current.
    /// </summary>
    public class ListeAssemblies : AssembliesNames
    {
        private readonly ClsGetTypes getTypes = new ClsGetTypes();

        private stLDirectories directories;

        public ListeAssemblies()
        {
            Current = this;
            stLDirectories.Assemblies = this;
        }

        public static ListeAssemblies Current { get; private set; }

        /// <summary>
        /// The folder joins the shared search folders, and the dlls of every search folder are
        /// listed.
        /// </summary>
        public void AddDirectorySearch(DirectoryInfo directory)
        {
            if (ClsGetTypes.Directories == null)
            {
                ClsGetTypes.Directories = new TableCollection<DirectoryInfo, string>(c => c.FullName);
            }

            if (!ClsGetTypes.Directories.ContainsKeyFrom(directory))
            {
                ClsGetTypes.Directories.Add(directory);
            }

            this.directories = this.getTypes.RefreshFiles(this.directories);
        }

        public void AddAssemblyDescription(AssemblyDescription description)
        {
            this.Add(new AssemblyGacNamespace(description));
        }

        /// <summary>
        /// Initializes the assemblies marked MustLoad; the others are initialized when chosen.
        /// </summary>
        public void Initialize()
        {
            foreach (var assembly in this.ToList().Where(c => c.MustLoad))
            {
                assembly.Initialize();
            }
        }

        /// <summary>
        /// Loads the types of the assemblies marked MustLoad.
        /// </summary>
        public void LoadTypes()
        {
            foreach (var assembly in this.ToList().Where(c => c.MustLoad))
            {
                assembly.LoadTypes();
            }
        }
    }
}
