/*
 * Property entry whose constructors only pass through to ConfigProperty, while RunEditor and
 * Selector are overridden to do nothing.
 */
using System.Reflection;

namespace nortenia.Editor.Configuration.Data
{
    /// <summary>
    /// Entry for bool-valued properties.
    /// </summary>
    public class TemplateBool : ConfigProperty
    {
        public TemplateBool()
        {
        }

        public TemplateBool(PropertyInfo propertyinfo, ElementSection instance)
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
