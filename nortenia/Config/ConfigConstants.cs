/*
 * Groups string constants used as configuration keys. Each nested class has a Key naming its
 * section (Design, Help, Link, Parametre). Under Design, the other constants are parameter names:
 * some are value kinds such as Bool, Integer, TimeSpan, Uri and Version, and others name
 * designers, a selector, a connection string name and an ignore flag.
 */
namespace nortenia.Config
{
    using System;
    using System.Runtime.CompilerServices;

    public static class ConfigConstants
    {
        public static class Design
        {
            public const string BoolParam = "Bool";
            /// <summary>
            /// The constant names and their string values keep their spelling as written; a changed
            /// value no longer matches text written with the old one.
            /// </summary>
            public const string ConnexionStringNameParam = "ConnexionStringName";
            public const string DateTimeParam = "DateTime";
            public const string IgnoreParam = "Ignore";
            public const string IntegerParam = "Integer";
            public const string IPHostDesignerParam = "IPHostDesigner";
            /// <summary>
            /// The section name sits among the parameter names; Help, Link and Parametre hold only
            /// a Key.
            /// </summary>
            public const string Key = "Design";
            public const string ListeSelectorParam = "ListeSelector";
            public const string ListOfDesignerParam = "ListOfDesigner";
            public const string RequireConfigurationSectionParam = "RequireConfigurationSection";
            public const string StringParam = "String";
            public const string TimeSpanParam = "TimeSpan";
            public const string TypeDesignerParam = "TypeDesigner";
            public const string UriParam = "Uri";
            public const string VersionParam = "Version";
        }

        public static class Help
        {
            public const string Key = "Help";
        }

        public static class Link
        {
            public const string Key = "Link";
        }

        public static class Parametre
        {
            public const string Key = "Parametre";
        }
    }
}
