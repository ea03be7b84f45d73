/*
 * Exposes a reflected method or a delegate as a runnable editor entry for an ElementSection.
 * RunEditor runs whichever is set, then raises the configuration event and reports a value change
 * so that bound views refresh.
 */
using System;
using System.Linq;
using nortenia.Configuration;
using nortenia.Editor.Configuration.Data;
using System.Reflection;

namespace nortenia.Editor.Configuration.Data
{
    public class TemplateMethod : ConfigProperty
    {
        MethodInfo methodInfo;

        public TemplateMethod(MethodInfo methodInfo, ElementSection instance, string name)
        {
            this.MemberInfo = methodInfo;
            this.Instance = instance;
            // When no name is given, the base class name is used instead.
            this.Name = name ?? base.Name;
            this.PropertyName = base.PropertyName;
        }

        /// <summary>
        /// The delegate form has no member to reflect on, so the given name serves as both display
        /// name and property name.
        /// </summary>
        public TemplateMethod(Action action, ElementSection section, string name)
        {
            this.Action = action;
            this.Instance = section;
            this.PropertyName = name;
            this.Name = name;
        }

        public override string Name { get; set; }
        public override string PropertyName { get; set; }

        public override void RunEditor()
        {
            if (this.MemberInfo != null)
            {
                var method = this.MemberInfo as MethodInfo;
                // A method with no parameters is called with no arguments. Any other method gets
                // this TemplateMethod as its single argument, so it must take exactly one
                // parameter that accepts it. The target is the ElementSection itself.
                if (method.GetParameters().Count() == 0)
                    method.Invoke(this.Instance, null);
                else
                    method.Invoke(this.Instance, new object[] { this });
            }
            else if (this.Action != null)
                this.Action();

            // Runs after either branch, and also when neither a method nor a delegate is set.
            this.ConfigurationEventHandlerEvent(this, this.Instance);
            ValueHasChanged();
        }
        public override void Selector()
        {
            throw new NotImplementedException();
        }
        public Action Action { get; set; }
    }
}
