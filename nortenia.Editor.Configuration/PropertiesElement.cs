/*
 * Read-only, property-grid-friendly view of a configuration element's ElementInformation.
 * DisplayName and Description attributes give each field a label and help text. Every getter reads
 * the wrapped object on each call, so values reflect its current state without caching. The class
 * has no setters, and nothing in it raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace nortenia.Editor.Configuration
{
    public class PropertiesElement : INotifyPropertyChanged
    {
        private ElementInformation _infos;

        /// <summary>
        /// The stored reference is dereferenced by every getter, so infos must not be null.
        /// </summary>
        public PropertiesElement(ElementInformation infos)
        {
            this._infos = infos;
        }

        [DisplayName("Is present")]
        [Description("Gets a value indicating whether the associated System.Configuration.ConfigurationElement object is in the configuration file.")]
        public bool IsPresent { get { return _infos.IsPresent; } }

        [DisplayName("Line number")]
        [Description("Gets the line number in the configuration file where the associated System.Configuration.ConfigurationElement object is defined.")]
        public int LineNumber { get { return _infos.LineNumber; } }

        [DisplayName("Source file")]
        [Description("Gets the source file where the associated System.Configuration.ConfigurationElement object originated.")]
        public string Source { get { return _infos.Source; } }

        [Description("Gets the type of the associated System.Configuration.ConfigurationElement object.")]
        [DisplayName("Type")]
        public Type Type { get { return _infos.Type; } }

        [Description("Gets the object used to validate the associated System.Configuration.ConfigurationElement object.")]
        [DisplayName("Validor")]
        public ConfigurationValidatorBase Validator { get { return _infos.Validator; } }
          
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
