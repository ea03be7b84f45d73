namespace nortenia.Types
{
    using System.Linq;

    /// <summary>
    /// The display name of an assembly, as the global assembly cache lists it.
    /// </summary>
    public class AssemblyDescription
    {
        private readonly System.Reflection.AssemblyName name;

        public AssemblyDescription(string displayName)
        {
            this.name = new System.Reflection.AssemblyName(displayName);
        }

        public string Name
        {
            get { return this.name.Name; }
        }

        /// <summary>
        /// The name and version only, such as "System.Xml, Version=4.0.0.0".
        /// </summary>
        public string ToSmallString()
        {
            return string.Join(",", this.ToString().Split(',').Take(2));
        }

        public override string ToString()
        {
            return this.name.FullName;
        }
    }
}
