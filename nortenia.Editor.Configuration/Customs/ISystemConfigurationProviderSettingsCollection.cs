/*
 * Template for the provider collection under the roleManager providers path, exposing only its
 * Count.
 */
using System;
using nortenia.Configuration.Models;
using System.Configuration;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Configuration.ProviderSettingsCollection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "\\roleManager\\providers")]
public interface ISystemConfigurationProviderSettingsCollection
    {
        int Count { get; set; }
    }
}
