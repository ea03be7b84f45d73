using System.Reflection;

namespace nortenia.Editor.Configuration.Data
{
    /// <summary>
    /// Entry for properties that hold a host name or an IP address.
    /// </summary>
    public class TemplateHost : ConfigProperty
    {
        public TemplateHost()
        {
        }

        public TemplateHost(PropertyInfo propertyinfo, ElementSection instance)
            : base(propertyinfo, instance)
        {
        }

        public override void RunEditor()
        {
        }

        public override void Selector()
        {
        }
    }
}
