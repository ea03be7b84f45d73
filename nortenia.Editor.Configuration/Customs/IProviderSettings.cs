/*
 * Declares a settings shape whose Type property is labelled "Type Provider" and tagged with a
 * custom designer naming ProtectedConfigurationProvider and a providers path.
 */
namespace nortenia.Editor.Configuration.Customs
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Configuration.Provider;

    using nortenia.Configuration.Models;

    public interface IProviderSettings
    {
        [DisplayName("Type Provider")]
        [CustomDesignerType(typeof(ProtectedConfigurationProvider), PathName = "\\configProtectedData\\Providers")]
        string Type { get; set; }
    }
}
