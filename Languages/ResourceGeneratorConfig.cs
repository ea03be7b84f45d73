using System;
using System.ComponentModel;

namespace Languages
{
    /// <summary>
    /// This class contains configuration settings to be used by the ResourceGenerator class.
    /// </summary>
    [Serializable]
    public class ResourceGeneratorConfig
    {
        /// <summary>
        /// Text metadata for the generated assembly; all fields stay null until set, so consumers
        /// must handle missing values.
        /// </summary>
        private String _Title;
        private String _Company;
        private String _Description;
        private String _Product;
        private String _Version;
        private String _FileVersion;
        private String _FileName;
        private String _Guid;

        /// <summary>
        /// The two Booleans below and OutputType default to false and the first enum member when
        /// the parameterless constructor is used.
        /// </summary>
        private ResourceGeneratorOutputType _OutputType;
        private Boolean _VSProject;
        private Boolean _AssemblyInfo;
        private Boolean _MainClass;
        private Boolean _Compile;
        /// <summary>
        /// Language, Interface, NameSpace and Class together name the generated types; they are
        /// plain strings and are not checked here as valid identifiers.
        /// </summary>
        private String _Language;
        private String _Interface;
        private String _NameSpace;
        private String _Class;
        private Boolean _NativeName;
        private Boolean _WPFSupport;

        // Keep the default constructor
        public ResourceGeneratorConfig() { }

        /// <summary>
        /// Copies every setting field by field; a setting added to ResourceGeneratorSettings must
        /// also be copied here or it will be lost in the config.
        /// </summary>
        internal ResourceGeneratorConfig(ResourceGeneratorSettings settings)
        {
            AssemblyInfo = settings.AssemblyInfo;
            Class = settings.Class;
            Company = settings.Company;
            Compile = settings.Compile;
            Description = settings.Description;
            FileName = settings.FileName;
            FileVersion = settings.FileVersion;
            Guid = settings.Guid;
            Interface = settings.Interface;
            Language = settings.Language;
            MainClass = settings.MainClass;
            NameSpace = settings.NameSpace;
            NativeName = settings.NativeName;
            OutputType = settings.OutputType;
            Product = settings.Product;
            Title = settings.Title;
            Version = settings.Version;
            VSProject = settings.VSProject;
            WPFSupport = settings.WPFSupport;
        }


        /// <summary>
        /// Gets or sets the Title property of the generated project.
        /// </summary>
        public String Title { get { return _Title; } set { _Title = value; } }

        /// <summary>
        /// Gets or sets the Company property of the generated project.
        /// </summary>
        public String Company { get { return _Company; } set { _Company = value; } }

        /// <summary>
        /// Gets or sets the Description property of the generated project.
        /// </summary>
        public String Description { get { return _Description; } set { _Description = value; } }

        /// <summary>
        /// Gets or sets the Product property of the generated project.
        /// </summary>
        public String Product { get { return _Product; } set { _Product = value; } }

        /// <summary>
        /// Gets or sets the Version property of the generated project.
        /// </summary>
        public String Version { get { return _Version; } set { _Version = value; } }

        /// <summary>
        /// Gets or sets the FileVersion property of the generated project.
        /// </summary>
        public String FileVersion { get { return _FileVersion; } set { _FileVersion = value; } }

        /// <summary>
        /// Gets or sets the FileName property of the generated project.
        /// </summary>
        public String FileName { get { return _FileName; } set { _FileName = value; } }

        /// <summary>
        /// Gets or sets the Guid property of the generated project.
        /// </summary>
        public String Guid { get { return _Guid; } set { _Guid = value; } }

        
        /// <summary>
        /// Gets or sets the type of assembly to generate.
        /// </summary>
        public ResourceGeneratorOutputType OutputType { get { return _OutputType; } set { _OutputType = value; } }

        /// <summary>
        /// Gets or sets whether to generate a VSProject file.
        /// </summary>
        public Boolean VSProject { get { return _VSProject; } set { _VSProject = value; } }

        /// <summary>
        /// Gets or sets whether to use assembly info of the current executable assembly for the generated assembly.
        /// </summary>
        public Boolean AssemblyInfo { get { return _AssemblyInfo; } set { _AssemblyInfo = value; } }

        /// <summary>
        /// Gets or sets whether to generate a MainClass for the project.
        /// </summary>
        public Boolean MainClass { get { return _MainClass; } set { _MainClass = value; } }

        /// <summary>
        /// Gets or sets whether to compile the generated assembly after the generation process.
        /// </summary>
        public Boolean Compile { get { return _Compile; } set { _Compile = value; } }


        /// <summary>
        /// Gets or sets a complete type definition for the language that is generated.
        /// </summary>
        public String Language { get { return _Language; } set { _Language = value; } }

        /// <summary>
        /// Gets or sets the complete type definition for the interface the generated code implements.
        /// </summary>
        public String Interface { get { return _Interface; } set { _Interface = value; } }

        /// <summary>
        /// Gets or sets the lowermost namespace in the generated code.
        /// </summary>
        public String NameSpace { get { return _NameSpace; } set { _NameSpace = value; } }

        /// <summary>
        /// Gets or sets the class name for the generated code.
        /// </summary>
        public String Class { get { return _Class; } set { _Class = value; } }

        /// <summary>
        /// Gets or sets whether the generated code should use only English language names or to include native language names as well.
        /// </summary>
        public Boolean NativeName { get { return _NativeName; } set { _NativeName = value; } }


        /// <summary>
        /// Gets or sets whether to include support for WPF applications.
        /// </summary>
        public Boolean WPFSupport { get { return _WPFSupport; } set { _WPFSupport = value; } }

    }

}
