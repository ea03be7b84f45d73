/*
 * Template for IriParsingElement under the uri iriParsing path, exposing only its boolean Enabled
 * flag.
 */
using System;
using nortenia.Configuration.Models;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Configuration.IriParsingElement, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "\\uri\\iriParsing")]
public interface ISystemConfigurationIriParsingElement
    {
        bool Enabled { get; set; }
    }
}
