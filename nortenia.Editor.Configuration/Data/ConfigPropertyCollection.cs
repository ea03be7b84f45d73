/*
 * Wraps a property of an ElementSection, whose value may be a collection, as a ConfigProperty.
 * Editing and selection are not supported, and both throw NotImplementedException.
 */
using System;
using System.Collections;
using System.Reflection;
using nortenia.Configuration;

namespace nortenia.Editor.Configuration.Data
{
    public class ConfigPropertyCollection : ConfigProperty
    {
        public ConfigPropertyCollection()
            : base()
        {
        }

        public ConfigPropertyCollection(PropertyInfo propertyinfo, ElementSection instance)
            : this()
        {
            this.MemberInfo = propertyinfo;
            this.Instance = instance;
            // Writability comes from whether the reflected property has a setter.
            _CanWrite = propertyinfo.CanWrite;
            if (Value is IEnumerable)
            {
                IEnumerable items = Value as IEnumerable;
            }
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
