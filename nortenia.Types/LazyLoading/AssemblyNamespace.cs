/*
 * AssemblyNamespace is a table of one assembly's types, which LoadTypes fills only after
 * Initialize has succeeded. stLDirectories is a table of Directory entries keyed by full path, and
 * FileItem exposes a file's name and path. Every reflection step in LoadTypes runs inside a
 * ResolveWorker, so the instance's ResolveAssembly handler is attached to AssemblyResolve only
 * while references are being resolved.
 */
namespace nortenia.Types.LazyLoading
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using Collections;

    using Helpers;

   
    public class FileItem
    {
        public FileItem(FileInfo file)
        {
            this.ItemFile = file;
        }

        #region properties

        public FileInfo ItemFile { get; private set; }

        #endregion

        #region methods

        internal void RefreshType(IEnumerable<DirectoryInfo> dirs)
        {
        }

        #endregion

        #region Proxy

        public string Name
        {
            get
            {
                return ItemFile.Name;
            }
        }

        public string FullName
        {
            get { return ItemFile.FullName; }
        }

        #endregion
    }

    public class stLDirectories : TableCollection<Directory, string>
    {
        public static AssembliesNames Assemblies = new AssembliesNames();
        
        private ClsGetTypes root;

        public stLDirectories(ClsGetTypes root) : base(c => c.FullName)
        {
            this.root = root;
        }

        /// <summary>
        /// A path that is already present returns its existing entry, so repeated adds of one
        /// directory yield the same Directory object.
        /// </summary>
        internal Directory Add(DirectoryInfo directory)
        {
            if (this.ContainsKey(directory.FullName))
            {
                return this[directory.FullName];
            }

            var entry = new Directory(directory, root);
            this.Add(entry);

            return entry;
        }

        /// <summary>
        /// Builds a new Directory every time, with no check for a path already in the table.
        /// </summary>
        public void Create(DirectoryInfo item)
        {
             this.Add(new Directory(item, root));
        }
    }

   


    [System.Diagnostics.DebuggerDisplay("Assembly = {Name}")]
    public class AssemblyNamespace : TableCollection<Type,Type>
    {
        public string Name { get; protected set; }

        public string SingleName { get; protected set; }

        public string Filename { get; protected set; }

        public bool IsFile { get; protected set; }

        public bool Loaded { get; protected set; }

        public IEnumerable<DirectoryInfo> Dirs { get; set; }

        public ResolveAssembly Resolver { get; protected set; }

        public bool IsInError { get; protected set; }

        public string Version { get; set; }

        public bool Initialized { get; protected set; }

        public bool MustLoad { get; set; }

        public AssemblyNamespace()
        {
            Resolver = new ResolveAssembly();
        }
        
        public virtual void Initialize()
        {
        }
        
        /// <summary>
        /// Does nothing before Initialize has succeeded, after an error, or once Loaded is set.
        /// </summary>
        public void LoadTypes()
        {
            if (!this.Initialized || this.IsInError)
            {
                return;
            }

            if (Loaded)
            {
                return;
            }

            Assembly assembly;
            var exception = new ListException();
            List<string> missingReferences;

            try
            {
                assembly = this.LoadAssembly(Filename);

                using (new ResolveWorker(Resolver))
                {
                    // Collects references found neither in the GAC table nor in the search
                    // directories; ToList forces the lazy walk to run while the resolver is still
                    // attached.
                    missingReferences = assembly.CheckReferences().ToList(); 
                }
            }
            catch (Exception)
            {
                // Any failure to load the assembly or walk its references sets IsInError and is
                // not rethrown, so later calls return early.
                this.IsInError = true;
                return;
            }

            // Each missing reference becomes a FileNotFoundException in one ListException thrown
            // to the caller; Loaded stays false, so a later call checks the references again.
            if (missingReferences.Count != 0)
            {
                foreach (var file in missingReferences)
                {
                    exception.Add(new FileNotFoundException("this files are not found :", file));
                }

                throw exception;

            }

            try
            {
                using (new ResolveWorker(Resolver))
                {
                    // If GetTypes throws, the exception goes into the local list, IsInError is
                    // set, and Loaded is still set to true below.
                    foreach (var type in assembly.GetTypes())
                    {
                        // Types already in the table are skipped.
                        if (!Contains(type))
                        {
                            Add(type);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                exception.Add(e);
                IsInError = true;
            }

            Loaded = true;
        }
        
        /// <summary>
        /// A source containing a comma is treated as an assembly display name and loaded by
        /// identity; anything else is a file path, e.g. "C:\libs\A.dll" goes to LoadFile.
        /// </summary>
        public Assembly LoadAssembly(string source)
        {
            using (new ResolveWorker(Resolver))
            {
                if (source.Contains(","))
                {
                    return Assembly.Load(source);
                }

                return Assembly.LoadFile(source);
            }
        }
    }
}
