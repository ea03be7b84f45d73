using System.Configuration;
using System.Reflection;

namespace nortenia.Editor.Configuration
{
    /// <summary>
    /// Names under which properties of configuration elements appear in the file.
    /// </summary>
    public static class ConfigurationHelper
    {
        /// <summary>
        /// The name given by [ConfigurationProperty], or the property name when it gives none.
        /// </summary>
        public static string ResolveConfigurationName(PropertyInfo property)
        {
            var attribute = (ConfigurationPropertyAttribute)System.Attribute.GetCustomAttribute(property, typeof(ConfigurationPropertyAttribute));
            if (attribute != null && !string.IsNullOrEmpty(attribute.Name))
                return attribute.Name;
            return property.Name;
        }

        public static string ResolveName(PropertyInfo property)
        {
            return ResolveConfigurationName(property);
        }
    }
}
