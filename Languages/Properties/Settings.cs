/*
 * Holds eight user-scoped values of ApplicationSettingsBase, each with a declared default, reached
 * through the single Default instance. Each property reads and writes the base indexer under a
 * name string, and that string must match the property name for the value to be found. The options
 * dialog reads the declared defaults back by name through Properties to restore them.
 */
using System.Configuration;

namespace Languages.Properties {
    /// <summary>
    /// The tool's user settings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase {
        /// <summary>
        /// Synchronized wraps the instance so that indexer access is locked. The field is built
        /// once, when the type is first used, and Default always returns it.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        private Settings() {
            // Mono saves a setting still at its default as empty, so each is read and set once here.
            foreach(SettingsProperty property in Properties) {
                // Reading gives the stored value, or the declared default when none is stored.
                // Assigning that value back through the indexer makes it one that Save writes out.
                this[property.Name] = this[property.Name];
            }
        }

        public static Settings Default {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("en")]
        public string Language {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("en")]
        public string UILanguage {
            get { return (string)this["UILanguage"]; }
            set { this["UILanguage"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AppID {
            get { return (string)this["AppID"]; }
            set { this["AppID"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string InitialDirectory {
            get { return (string)this["InitialDirectory"]; }
            set { this["InitialDirectory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool TranslatorSupported {
            // The settings provider converts the stored or default string to bool, and the cast
            // unboxes it.
            get { return (bool)this["TranslatorSupported"]; }
            set { this["TranslatorSupported"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool VisualStudio {
            get { return (bool)this["VisualStudio"]; }
            set { this["VisualStudio"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool HideProperties {
            get { return (bool)this["HideProperties"]; }
            set { this["HideProperties"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoPromptForImport {
            get { return (bool)this["AutoPromptForImport"]; }
            set { this["AutoPromptForImport"] = value; }
        }
    }
}
