/*
 * Property template for enum-typed properties that stores in Tag a list of every value of the
 * property's enum type.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;

namespace nortenia.Editor.Configuration.Data
{
    public class TemplateEnum : ConfigProperty
    {
        public TemplateEnum()
        {
        }

        public TemplateEnum(PropertyInfo propertyinfo, ElementSection instance)
            : base(propertyinfo, instance)
        {           
            var enums = new List<object>();
            // Each name is parsed back to its value, so names sharing one value add that value
            // more than once.
            foreach (var item in System.Enum.GetNames(propertyinfo.PropertyType))
                enums.Add(System.Enum.Parse(propertyinfo.PropertyType, item));
            Tag = enums;   
        }

        public override void RunEditor()
        {
        }


        public override void Selector()
        {
        }
    }
}
