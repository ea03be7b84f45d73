/*
 * Returns the name from a DefaultSectionNameAttribute on section type T, or an empty string when T
 * has none.
 */
using System;
using System.Linq;
using System.Configuration;

namespace nortenia.Configuration
{
    public class ToolkitConfigurationSection : ConfigurationSection
    {
        public static string GetDefaultNameSection<T>() where T : ConfigurationSection
        {
            // Passing false ignores attributes declared only on base classes of T.
            DefaultSectionNameAttribute attr = typeof(T).GetCustomAttributes(typeof(DefaultSectionNameAttribute), false).FirstOrDefault() as DefaultSectionNameAttribute;

            if (attr == null)
                return System.String.Empty;
            return attr.Name;
        }

    }
}
