/*
 * Builds on ConfigProperty, and both constructors pass straight to the base. RunEditor and
 * Selector are overridden as empty, so calling either on this entry has no effect.
 */
using System;
using nortenia.Configuration;
using System.Reflection;
using System.Configuration;

namespace nortenia.Editor.Configuration.Data
{
    /// <summary>
    /// Entry for Uri-valued properties; it has no editor.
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
        }
        public override void Selector()
        {
        }
    }
}
