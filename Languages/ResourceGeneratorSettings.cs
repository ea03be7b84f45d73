using System;
using Languages.Properties;

namespace Languages {
    /// <summary>
    /// The kind of output the resource generator writes beside the .resx files.
    /// </summary>
    public enum ResourceGeneratorOutputType {
        CSharp,
        VisualBasic,
        InnoSetup
    }

    /// <summary>
    /// Generator settings shown in the property grid. The defaults are the ones the tool's own
    /// language classes were generated with.
    /// </summary>
    class ResourceGeneratorSettings {
        public ResourceGeneratorSettings() {
            Interface = "ILanguage";
            Class = "Current";
            NameSpace = "Languages";
            MainClass = true;
        }

        public string Title { get; set; }
        public string Company { get; set; }
        public string Description { get; set; }
        public string Product { get; set; }
        public string Version { get; set; }
        public string FileVersion { get; set; }
        public string FileName { get; set; }
        public string Guid { get; set; }
        public ResourceGeneratorOutputType OutputType { get; set; }
        public bool VSProject { get; set; }
        public bool AssemblyInfo { get; set; }
        public bool MainClass { get; set; }
        public bool Compile { get; set; }

        /// <summary>
        /// The default language, kept in the user settings.
        /// </summary>
        public string Language {
            get { return Settings.Default.Language; }
            set { Settings.Default.Language = value; }
        }

        public string Interface { get; set; }
        public string NameSpace { get; set; }
        public string Class { get; set; }
        public bool NativeName { get; set; }
        public bool WPFSupport { get; set; }
    }
}
