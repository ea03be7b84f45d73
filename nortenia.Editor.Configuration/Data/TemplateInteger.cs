/*
 * Property template for integer properties whose editor hooks do nothing and whose validation
 * first converts input to int.
 */
using System.Configuration;
using System.Reflection;

namespace nortenia.Editor.Configuration.Data
{
    public class TemplateInteger : ConfigProperty
    {
        public TemplateInteger()
        {
        }

        public TemplateInteger(PropertyInfo propertyinfo, ElementSection instance)
            : base(propertyinfo, instance)
        {
        }

        public override void RunEditor()
        {
            
        }


        public override void  Selector()
        {
            
        }

        /// <summary>
        /// Text that parses as an int is checked as that int, anything else as an empty string:
        /// "12" is checked as 12, and "12a" as "".
        /// </summary>
        public override void Validator(object value)
        {
            int number = int.MinValue;
            if (int.TryParse(value.ToString(), out number))
                base.Validator(number);
            else
                base.Validator(string.Empty);
        }   
    }
}
