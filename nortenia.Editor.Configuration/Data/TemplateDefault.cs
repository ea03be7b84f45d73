using System;
using System.Reflection;

namespace nortenia.Editor.Configuration.Data
{
    public class TemplateDefault : ConfigProperty
    {
        public TemplateDefault()
            : base()
        {
        }
        public TemplateDefault(PropertyInfo propertyinfo, ElementSection instance)
            : base(propertyinfo, instance)
        {
        }

        /// <summary>
        /// Shows the runtime type of the wrapped configuration element in parentheses.
        /// </summary>
        public string Type
        {
            get
            {
                return "(" + this.Instance.ConfigurationElement.GetType().FullName + ")";
            }
        }

        /// <summary>
        /// The value is a fixed resource message, not the element's data, and text typed over it is
        /// dropped (the list binds it two-way); RunEditor and Selector do nothing.
        /// </summary>
        public object Value
        {
            get
            {
                return Properties.Resources.ThisTypeIsManaged;
            }
            set { }
        }

        public override void RunEditor()
        {
        }
        public override void Selector()
        {
        }
    }
}
