/*
 * Groups assembly descriptions under one settable simple name, keying each description by its
 * string form.
 */
namespace nortenia.Types
{
    using Collections;

    public class AssemblyName : TableCollection<AssemblyDescription,string>
    {
        public AssemblyName() : base(c => c.ToString()) { }

        public string Name
        {
            get;
            set;
        }
    }
}
