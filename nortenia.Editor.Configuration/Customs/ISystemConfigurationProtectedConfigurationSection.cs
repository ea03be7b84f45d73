/*
 * Template for the configProtectedData section. The default provider is chosen from the Providers
 * list, and each entry there is described by its Name. The Providers collection declares three
 * provider base types, each tied to its own configuration path, so which one applies depends on
 * where the edited section sits.
 */
using System;
using nortenia.Configuration.Models;
using System.ComponentModel;
using System.Configuration;
using System.Web.Security;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Configuration.ProtectedConfigurationSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "\\configProtectedData")]
public interface ISystemConfigurationProtectedConfigurationSection
    {
        [DisplayName("Default Provider")]
        [ListeSelector("Providers", "Name")]
        [Description("Choose your provider")]
        string DefaultProvider { get; set; }

        [CustomDesignerListOf(typeof(MembershipProvider), PathName = "\\membership\\providers")]
        [CustomDesignerListOf(typeof(System.Configuration.ProtectedConfigurationProvider), PathName = "\\configProtectedData\\providers")]
        [CustomDesignerListOf(typeof(System.Web.Profile.ProfileProvider), PathName = "\\profile\\providers")]
        ProviderSettingsCollection Providers { get; set; }
    }
}
