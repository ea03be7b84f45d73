namespace nortenia.Configuration.Models
{
    using System;


    /// <summary>
    /// Marks a template interface for the configuration type TypeName (assembly-qualified) at the
    /// section path Path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class TemplateDesignerAttribute : Attribute
    {
        public TemplateDesignerAttribute(string typeName, string path)
        {
            TypeName = typeName;
            Path = path;
        }

        public string TypeName { get; set; }

        public string Path { get; set; }
    }
}
