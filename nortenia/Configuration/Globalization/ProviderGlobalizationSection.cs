/*
 * Declares the configuration section, read under the name "nortenia.translate", that holds the
 * translation provider's settings: provider type name, connection string name, default value,
 * missing-key strategy and cache mode. Each property reads and writes the section's indexer under
 * one of the string constants, so those constants are the attribute names expected in the
 * configuration file. Translation.Provider looks this section up by DefaultSectionName, builds the
 * provider from ProviderType and hands the section, converted to a NameValueCollection, to the
 * provider's Initialize.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using nortenia.Translate.Globalization;

namespace nortenia.Configuration.Globalization
{
    [DefaultSectionName(DefaultSectionName)]
    public class ProviderGlobalizationSection : ConfigurationSection
    {
        /// <summary>
        /// Translation.Provider passes this name to ConfigurationManager.GetSection, so it must
        /// match the section name registered in the configuration file or the lookup finds nothing.
        /// </summary>
        public const string DefaultSectionName = "nortenia.translate";

        /// <summary>
        /// These constants are the XML attribute names; renaming one changes which attribute the
        /// matching property reads.
        /// </summary>
        public const string providerTypeConst = "providerType";
        public const string connectionStringNameConst = "connectionStringName";
        public const string DefaultValueConst = "DefaultValue";
        public const string EnumDebugTranslationConst = "EnumDebugTranslation";
        public const string EnumCacheTranslationConst = "EnumCacheTranslation";

        [TypeDesigner(typeof(TranslationProvider))]
        [ConfigurationProperty(providerTypeConst, IsRequired = false, IsKey = false)]
        [DisplayName("Provider Type")]
        [Description("Provider Type used for the service")]
        public string ProviderType
        {
            // IsRequired is false, but Translation.Provider passes this value to Type.GetType and
            // throws when it does not resolve to a type.
            get { return (string)this[providerTypeConst]; }
            set { this[providerTypeConst] = value; }
        }

        [CustomDesigner(CustomDesigner.ConnexionStringName)]
        [ConfigurationProperty(connectionStringNameConst, IsRequired = false, IsKey = false)]
        [DisplayName("Connection String Name")]
        [Description("connection used if the provider use a database")]
        public string connectionStringName
        {
            get { return (string)this[connectionStringNameConst]; }
            set { this[connectionStringNameConst] = value; }
        }

        [Description("Default Value if missing key")]
        [DisplayName("Default value")]
        [ConfigurationProperty(DefaultValueConst, IsRequired = false, IsKey = false)]
        public string DefaultValue
        {
            get { return (string)this[DefaultValueConst]; }
            set { this[DefaultValueConst] = value; }
        }

        [ConfigurationProperty(EnumDebugTranslationConst, IsRequired = false, IsKey = false)]
        [Description("strategy if the key missing.")]
        [DisplayName("Enum Debug Translation")]
        public EnumDebugTranslation DebugTranslation
        {
            // The property is named DebugTranslation while its attribute is
            // "EnumDebugTranslation"; TranslationProvider.Initialize looks for a key named
            // "DebugTranslation".
            get { return (EnumDebugTranslation)this[EnumDebugTranslationConst]; }
            set { this[EnumDebugTranslationConst] = value; }
        }

        [ConfigurationProperty(EnumCacheTranslationConst, IsRequired = false, IsKey = false)]
        [DisplayName("Enum Debug Translation")]
        [Description("strategy if the key missing.")]
        public EnumCacheTranslation Cache
        {
            // The stored value is boxed in the section, so the cast unboxes it to the enum type.
            get { return (EnumCacheTranslation)this[EnumCacheTranslationConst]; }
            set { this[EnumCacheTranslationConst] = value; }
        }
    }
}
