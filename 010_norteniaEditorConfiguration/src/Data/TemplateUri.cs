using System;
using nortenia.Configuration;
using System.Reflection;
using System.Configuration;

namespace nortenia.Editor.Configuration.Data
{
    /// <summary>
    /// Entry for Uri-valued properties; both editor actions throw.
    /// </summary>
    public class TemplateUri : ConfigProperty
    {
        public TemplateUri()
            : base()
        {
        }
        public TemplateUri(PropertyInfo propertyinfo, ElementSection instance)
            : base(propertyinfo, instance)
        {
        }

        public override void RunEditor()
        {
            throw new NotImplementedException();
        }
        public override void Selector()
        {
            throw new NotImplementedException();
        }
    }
}
