namespace nortenia.Types.LazyLoading
{
    /// <summary>
    /// An assembly of the global assembly cache. Its Filename is the display name, so it loads by
    /// name.
    /// </summary>
    public class AssemblyGacNamespace : AssemblyNamespace
    {
        public AssemblyGacNamespace(AssemblyDescription description)
        {
            Filename = description.ToString();
            SingleName = description.Name;
            Name = description.ToSmallString();
        }

        public override void Initialize()
        {
            Initialized = true;
        }
    }
}
