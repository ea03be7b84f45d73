/*
 * Template for the uri schemeSettings collection, exposing only its Count, with no designer
 * attributes.
 */
using System;
using nortenia.Configuration.Models;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Configuration.SchemeSettingElementCollection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "\\uri\\schemeSettings")]
public interface ISystemConfigurationSchemeSettingElementCollection
    {
        int Count { get; set; }
    }
}
