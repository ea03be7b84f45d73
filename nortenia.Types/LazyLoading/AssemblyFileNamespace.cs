/*
 * Represents one assembly file on disk as a lazily loaded namespace. The constructor only records
 * names taken from the file path. Initialize later loads the file through reflection to fill in
 * the runtime version and a short display name. A failed load marks the instance as in error, and
 * later Initialize calls then return at once.
 */
namespace nortenia.Types.LazyLoading
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public class AssemblyFileNamespace : AssemblyNamespace
    {
        private FileInfo file;
        
        public AssemblyFileNamespace(FileInfo file)
        {
            Filename = file.FullName;
            SingleName = file.Name;
            // Strips the extension, so "Lib.dll" gives "Lib"; Name keeps this value until
            // Initialize replaces it.
            SingleName = SingleName.Substring(0,file.Name.Length-file.Extension.Length);
            Name = SingleName;
            this.file = file;
            IsFile = true;
            IsInError = false;
            // Files whose directory path contains "\Temporary " are flagged Hide.
            if (file.DirectoryName.Contains("\\Temporary "))
            {
                Hide = true;
            }
        }
        
        #region Override Methods

        public override void Initialize()
        {
            
            if (Initialized || IsInError)
            {
                return;
            }

            try
            {
                Dirs = LazyLoadingHelper.Directories;
                // Dirs is set before the load, so it is assigned even when loading fails.
                var source = Assembly.LoadFile(file.FullName);
                Initialized = true;
                Version = source.ImageRuntimeVersion;
                Name = new AssemblyDescription(source.FullName).ToSmallString();
                PropertyChange("Name");
            }
            catch (Exception ex)
            {
                this.IsInError = true;
                // Only this kind of load failure is shown to the user; any other failure is
                // recorded only through IsInError.
                if (ex.Message.StartsWith("Mixed mode assembly is built against version"))
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        
        public bool Hide { get; set; }

        #endregion
    }
}
