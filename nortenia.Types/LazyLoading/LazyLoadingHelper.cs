namespace nortenia.Types.LazyLoading
{
    using System.IO;

    using Collections;

    /// <summary>
    /// Its folders become the shared search folders, and the dlls they hold are listed at once; a
    /// listing error goes to the error handler instead of being thrown.
    /// </summary>
    public class LazyLoadingHelper : ClsGetTypes
    {
        public LazyLoadingHelper(TableCollection<DirectoryInfo, string> directories, ErrorEventHandler errors)
        {
            Directories = directories;
            try
            {
                this.RefreshFiles(null);
            }
            catch (ListException ex)
            {
                if (errors != null)
                {
                    errors(this, new ErrorEventArgs(ex));
                }
            }
        }
    }
}
