namespace nortenia.Types.LazyLoading
{
    using Collections;

    /// <summary>
    /// Assemblies keyed by file name.
    /// </summary>
    public class AssembliesNames : TableCollection<AssemblyNamespace, string>
    {
        public AssembliesNames()
            : base(c => c.Filename)
        {
        }
    }
}
