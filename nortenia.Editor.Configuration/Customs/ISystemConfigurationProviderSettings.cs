/*
 * Template for a single ProviderSettings entry: its name, type and parameters. The Type property
 * lists one base type per provider path plus a path-less Object entry; DictionaryTemplate's
 * selection lets a path-matched attribute replace a path-less one already chosen.
 */
using System;
using nortenia.Configuration.Models;
using System.Web.Security;
using System.Configuration;
using System.Collections.Specialized;
using System.Web.Profile;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Configuration.ProviderSettings, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "")]
public interface ISystemConfigurationProviderSettings
{
    string Name { get; set; }
    [CustomDesignerType(typeof(MembershipProvider), PathName = "\\membership\\providers")]
    [CustomDesignerType(typeof(Object))]
    [CustomDesignerType(typeof(ProtectedConfigurationProvider), PathName = "\\configProtectedData\\providers")]
    [CustomDesignerType(typeof(ProfileProvider), PathName = "\\profile\\providers")]
    [CustomDesignerType(typeof(RoleProvider), PathName = "\\roleManager\\providers")]
    string Type { get; set; }
    NameValueCollection Parameters { get; set; }
}
}
