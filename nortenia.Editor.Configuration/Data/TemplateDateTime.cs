/*
 * ConfigProperty subclass that adds no behaviour. Both constructors only delegate to the base, and
 * RunEditor and Selector are empty, so everything comes from ConfigProperty.
 */
using System.Reflection;
using System.ComponentModel;
using nortenia.Configuration.Models;

namespace nortenia.Editor.Configuration.Data
{
    public class TemplateDateTime : ConfigProperty
    {
        public TemplateDateTime() { }
        public TemplateDateTime(PropertyInfo propertyinfo, ElementSection instance):base(propertyinfo, instance)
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
