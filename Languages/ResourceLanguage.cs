using System;
using System.Xml.Serialization;

namespace Languages
{
    /// <summary>
    /// Contains data about a single language and its resources.
    /// </summary>
    [Serializable]
    public class ResourceLanguage
    {
        /// <summary>
        /// Culture name such as "de-DE"; it is stored as given and not checked against CultureInfo.
        /// </summary>
        private String _CultureName;
        /// <summary>
        /// May be null until assigned, since nothing here creates the collection.
        /// </summary>
        private ResourceCollection _Resources; 
    
        /// <summary>
        /// Gets or sets the Language-Country cultural identifier.
        /// </summary>
        public String CultureName { get { return _CultureName; } set { _CultureName = value; } }
        /// <summary>
        /// Gets or sets the list of Resources that define translatable strings.
        /// </summary>
        public ResourceCollection Resources { get { return _Resources; } set { _Resources = value; } }

    }
}
