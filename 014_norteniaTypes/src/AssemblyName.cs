namespace nortenia.Types
{
    using Collections;

    /// <summary>
    /// Holds the descriptions of one assembly, keyed by string.
    /// </summary>
    public class AssemblyName : TableCollection<AssemblyDescription,string>
    {
        public string Name
        {
            get;
            set;
        }
    }
}
