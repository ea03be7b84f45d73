/*
 * Keeps the files of one folder and feeds that folder's .dll files into the shared assembly set in
 * stLDirectories. Add wraps a FileInfo in a FileItem and stores it under its full path, RefrehFile
 * scans the folder for new .dll files, and GetFiles hands back the stored items lazily.
 */
namespace nortenia.Types.LazyLoading
{
    using System.Collections.Generic;
    using System.IO;

    using Helpers;

    using Collections;
    
    /// <summary>
    /// Files of one folder, keyed by full path.
    /// </summary>
    public class Directory : TableCollection<FileItem, string>
    {
        private ClsGetTypes dirroot;

        public Directory(DirectoryInfo directory, ClsGetTypes root) : base(c => c.FullName)
        {
            this.DirectoryItem = directory;
            this.dirroot = root;
        }

        public DirectoryInfo DirectoryItem { get; private set; }

        public string Name
        {
            get { return this.DirectoryItem.Name; }
        }

        public string FullName
        {
            get { return this.DirectoryItem.FullName; }
        }

        /// <summary>
        /// Returns the new item so the caller can use it without looking it up by path.
        /// </summary>
        internal FileItem Add(FileInfo file)
        {
            var item = new FileItem(file);
            this.Add(item);
            return item;
        }

        /// <summary>
        /// Each .dll not already known is registered once in the shared set, keyed by full path.
        /// </summary>
        internal void RefrehFile()
        {
            ListException exception = null;
            
            foreach (var file in this.DirectoryItem.GetFiles("*.dll"))
            {
                if (!ContainsKey(file.FullName))
                {
                    // Checking the shared set as well keeps a file seen through several Directory
                    // objects from being registered twice.
                    if (!stLDirectories.Assemblies.ContainsKey(file.FullName))
                    {
                        stLDirectories.Assemblies.Add(new AssemblyFileNamespace(file));
                    }
                }
            }

            if (exception != null)
            {
                throw exception;
            }
        }

        public IEnumerable<FileItem> GetFiles()
        {
            // Runs only as the caller enumerates.
            foreach (var file in this)
            {
                yield return file;
            }
        }
    }
}
