/*
 * ConfigProperty subclass that adds no behaviour. Its constructors only delegate, and RunEditor
 * and Selector are empty, so ConfigProperty supplies all behaviour.
 */
using System.Reflection;
using System.ComponentModel;

namespace nortenia.Editor.Configuration.Data
{
    public class TemplateVersion : ConfigProperty
    {
        public TemplateVersion() { }
        public TemplateVersion(PropertyInfo propertyinfo, ElementSection instance) : base(propertyinfo, instance)
        {
        }

        #region ConfigProperty Members
        public override void RunEditor()
        {
        }

        public override void Selector()
        {
        }
        #endregion
    }
}
