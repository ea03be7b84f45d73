/*
 * Template for the appSettings key/value collection, exposing its keys and count; neither property
 * has designer attributes.
 */
using System;
using nortenia.Configuration.Models;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Configuration.KeyValueConfigurationCollection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "\\appSettings\\Settings")]
public interface ISystemConfigurationKeyValueConfigurationCollection
    {
        string[] AllKeys { get; set; }
        int Count { get; set; }
    }
}
