/*
 * Supplies assemblies the runtime cannot find while Start has attached the handler to
 * AppDomain.AssemblyResolve. The handler tries the repository list first, then files named after
 * the assembly in ClsGetTypes.Directories, and finally asks the user to pick the file in a dialog.
 * Each request is logged as a ResolveItem in LastResolve. Start and Stop share one flag, so
 * repeated calls attach or detach the handler only once.
 */
namespace nortenia.Types.LazyLoading
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public class ResolveItem
    {
        public ResolveItem(string assemblyName)
        {
            this.AssemblyName = assemblyName;
        }

        public StatutResolve Statut { get; internal set; }

        public string AssemblyName { get; protected set; }
    }


    [Serializable]
    public class ResolveAssembly : IDisposable
    {
        bool IsListen;

        public ResolveAssembly()
        {
            LastResolve = new List<ResolveItem>();
        }
        
        public void Dispose()
        {
        }

        public Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // Every request is logged before any lookup, including requests that end unresolved.
            var item = new ResolveItem(args.Name);
            LastResolve.Add(item);
            var assname = args.Name.Split(',')[0];
            var assdll = assname + ".dll";

            Assembly assresult = FindInRepository(assname);
            if (assresult != null)
            {
                return assresult;
            }

            // Satellite resource requests return null without prompting, which lets the runtime
            // fall back to neutral resources.
            if (assdll.EndsWith(".resources.dll"))
            {
                return null;
            }

            // This serializer assembly is not prompted for either; null lets the runtime go on
            // without it.
            if (assdll == "nortenia.Editor.Configuration.XmlSerializers.dll")
            {
                return null;
            }


            var files = this.GetFile(assdll).ToList();
            // With one match the status stays unset; with several matches the first file found, in
            // directory order, is loaded and the item is marked Success.
            if (files.Count == 1)
            {
                return Assembly.LoadFrom(files.First().FullName);
            }

            if (files.Count >= 1)
            {
                item.Statut = StatutResolve.Success;
                return Assembly.LoadFrom(files.First().FullName);
            }

            return SearchManuellyFile(assdll);
        }
        
        private Assembly FindInRepository(string name)
        {
            foreach (var item in ListeAssemblies.Current)
            {
                // The whole simple name must match, so "Foo" is not answered by "Foo.Bar".
                if (item.SingleName == name)
                {
                    return item.LoadAssembly(item.Filename);
                }
            }

            return null;
        }

        /// <summary>
        /// Shows a modal dialog filtered to the exact file name. If the user confirms, the chosen
        /// file's directory is appended to the shared Directories list, so later lookups find it
        /// without asking.
        /// </summary>
        private Assembly SearchManuellyFile(string name)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Reset();
            openFileDialog.Multiselect = false;
            openFileDialog.Title = string.Format(CultureInfo.CurrentCulture, Strings.LookingForTheAssembly0,name);
            // First() throws if the Directories list is empty.
            openFileDialog.InitialDirectory = ClsGetTypes.Directories.First().FullName;
            openFileDialog.Filter = name + "|" + name;

            DialogResult dr = openFileDialog.ShowDialog();

            if (dr == DialogResult.OK)
            {
                ClsGetTypes.Directories.Add(new FileInfo(openFileDialog.FileName).Directory);
                return Assembly.LoadFrom(openFileDialog.FileName);
            }
            return null;
        }

        /// <summary>
        /// Searches only the top level of each directory, unlike TypeHelper.VerifyFile, which also
        /// searches subdirectories.
        /// </summary>
        private IEnumerable<FileInfo> GetFile(string filename)
        {
            foreach (var directory in ClsGetTypes.Directories)
            {
                foreach (var item in directory.GetFiles(filename))
                {
                    yield return item;
                }
            }
        }

        public List<ResolveItem> LastResolve { get; set; }

        public void Stop()
        {
            if(!IsListen)
                return;

            AppDomain.CurrentDomain.AssemblyResolve -= this.MyResolveEventHandler;
            IsListen = false;
        }
        
        public void Start()
        {
            if (IsListen)
                return;

            AppDomain.CurrentDomain.AssemblyResolve += this.MyResolveEventHandler;
            IsListen = true;
        }

    }
}
