/*
 * Keyed table of assembly groups, each stored under its simple name, used to test whether an
 * assembly display name names a listed assembly.
 */
namespace nortenia.Types
{
    using Collections;

    public class AssemblyDescriptionCollection : TableCollection<AssemblyName,string>
     {
        public AssemblyDescriptionCollection() : base(c => c.Name) { }

        public bool ContainsAssembly(string assemblyname)
        {
            var simpleName = assemblyname.Split(',')[0].Trim();
            if (this.ContainsKey(simpleName))
            {
                return true;
            }
            return false;
        }
     }
}
