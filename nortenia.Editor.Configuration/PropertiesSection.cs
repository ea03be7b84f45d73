/*
 * Property-grid view of a configuration section's SectionInformation, plus the section's runtime
 * type. ConfigSource and ForceSave write straight through to the live SectionInformation, so edits
 * here change how the section is saved. Name and SectionName are read-only. Type is captured once
 * in the constructor. PropertyChanged is declared, but no setter here raises it.
 */
using System;
using System.ComponentModel;
using System.Configuration;

using nortenia.Configuration;
using nortenia.Configuration.Models;

namespace nortenia.Editor.Configuration
{
    public class PropertiesSection : INotifyPropertyChanged
    {
        private SectionInformation _infos;
        private Type _type;

        /// <summary>
        /// The section must not be null. Only its SectionInformation and concrete type are kept,
        /// not the section itself.
        /// </summary>
        public PropertiesSection(ConfigurationSection section)
        {
            this._infos = section.SectionInformation;
            this._type = section.GetType();
        }

        [Category("Misc")]
        [DisplayName("Configuration Source")]
        [Description("name of the include file in which the associated configuration")]
        public string ConfigSource { get { return _infos.ConfigSource; } set { _infos.ConfigSource = value; } }

        [Description("indicates whether the associated configuration section will be saved even if it has not been modified.")]
        [Category("Misc")]
        [DisplayName("Force Save")]
        public bool ForceSave { get { return _infos.ForceSave; } set { _infos.ForceSave = value; } }

        [Category("Misc")]
        [DisplayName("Name")]
        public string Name { get { return _infos.Name; } }

        [Category("Misc")]
        [DisplayName("Section Name")]
        public string SectionName { get { return _infos.SectionName; } }


        [Description("Gets the type of the associated System.Configuration.ConfigurationSection object.")]
        [Category("Object")]
        [DisplayName("Type")]
        [ExtenderProvidedProperty]
        public Type Type { get { return _type; } }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler to a local guards against the last subscriber detaching between the
        /// check and the call.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
