using System.Reflection;

namespace Languages {
    /// <summary>
    /// The localized name and description of a generator setting, read from the current UI
    /// language's "&lt;label&gt;PropertyName" and "&lt;label&gt;PropertyDescription" texts.
    /// </summary>
    class GeneratorSetting {
        public string Name { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// A label with no texts of its own (a category row) keeps its label as its name.
        /// </summary>
        public static GeneratorSetting Get(string label) {
            GeneratorSetting setting = new GeneratorSetting();
            setting.Name = Text(label + "PropertyName") ?? label;
            setting.Description = Text(label + "PropertyDescription") ?? string.Empty;
            return setting;
        }

        private static string Text(string key) {
            PropertyInfo property = typeof(ILanguage).GetProperty(key);
            return property == null ? null : (string)property.GetValue(Current.Language, null);
        }
    }
}
