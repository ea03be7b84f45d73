/*
 * Connection-string property whose constructor gathers the name of every connection string in the
 * element's current configuration into Tag. RunEditor and Selector do nothing. The names are read
 * once at construction, so later edits to the connection strings are not reflected.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using System.Configuration;

namespace nortenia.Editor.Configuration.Data
{
    public class TemplateConnexionStringName : ConfigProperty
    {
        private List<Object> list = new List<object>();
        public TemplateConnexionStringName() { }
        public TemplateConnexionStringName(PropertyInfo propertyinfo, ElementSection instance) : base(propertyinfo, instance)
        {
            foreach (ConnectionStringSettings item in instance.ConfigurationElement.CurrentConfiguration.ConnectionStrings.ConnectionStrings)
                list.Add(item.Name);
            Tag = list;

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
