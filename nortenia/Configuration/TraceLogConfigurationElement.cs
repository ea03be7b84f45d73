/*
 * Holds three optional trace-logging settings read from a configuration section: an application
 * name, a connection string for the trace database and a provider type name. Each property reads
 * and writes the element's indexer under a fixed attribute key. Because none of the attributes is
 * required, a missing one comes back as null.
 */
using System;
using System.Configuration;
using nortenia.TraceLog;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace nortenia.Configuration
{
    public class TraceLogConfigurationElement : ConfigurationElement
    {
        [DisplayName("Application name")]
        [Description("setting the Application Name for the trace log")]
        [ConfigurationProperty("ApplicationName", IsRequired = false, IsKey = false)]
        public string ApplicationName
        {
            get { return (string)this["ApplicationName"]; }
            set { this["ApplicationName"] = value; }
        }

        /// <summary>
        /// Holds the connection string for the trace database, read from the "TraceDb" attribute.
        /// </summary>
        [CustomDesigner(CustomDesigner.ConnexionString)]
        [DisplayName("Trace Connexion String")]
        [Description("setting the connexion String for the Trace Database")]
        [ConfigurationProperty("TraceDb", IsRequired = false, IsKey = false)]
        public string ConnexionString
        {
            // The property name differs from its key, so the config file must spell the attribute
            // "TraceDb", not "ConnexionString".
            get { return (string)this["TraceDb"]; }
            set { this["TraceDb"] = value; }
        }

        /// <summary>
        /// The type designer is limited to TraceListenerDb for picking this value.
        /// </summary>
        [Description("Provider Type used for the service")]
        [DisplayName("Provider Type")]
        [TypeDesigner(typeof(TraceListenerDb))]
        [ConfigurationProperty("providerType", IsRequired = false, IsKey = false)]
        public string ProviderType
        {
            // The key starts lower-case, unlike the property name, so the config file must write
            // "providerType" with this exact casing.
            get { return (string)this["providerType"]; }
            set { this["providerType"] = value; }
        }
    }
}
