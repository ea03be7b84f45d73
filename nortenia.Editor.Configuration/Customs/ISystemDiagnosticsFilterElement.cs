/*
 * Template for the filter of the Default trace listener, exposing its type name and init data as
 * plain properties.
 */
using System;
using nortenia.Configuration.Models;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Diagnostics.FilterElement, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "\\system.diagnostics\\trace\\listeners\\Default\\filter")]
public interface ISystemDiagnosticsFilterElement
       {
    string InitData { get; set; }
    string TypeName { get; set; }
    }
}
