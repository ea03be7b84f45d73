namespace nortenia.Types
{
    using System.Collections.Generic;

    /// <summary>
    /// The assemblies of the global assembly cache.
    /// </summary>
    public class GlobalAssemblyCash
    {
        public IEnumerable<AssemblyDescription> Assemblies()
        {
            using (var gac = new EnumeratorGac())
            {
                while (gac.MoveNext())
                {
                    yield return gac.Current;
                }
            }
        }
    }
}
