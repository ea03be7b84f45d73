/*
 * Property template for TimeSpan properties that keeps the base behaviour unchanged; its editor
 * and selector hooks do nothing.
 */
using System.Reflection;
using System.Configuration;
namespace nortenia.Editor.Configuration.Data
{
    public class TemplateTimeSpan : ConfigProperty
    {
        public TemplateTimeSpan()
        {
        }

        public TemplateTimeSpan(PropertyInfo propertyinfo, ElementSection instance)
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
