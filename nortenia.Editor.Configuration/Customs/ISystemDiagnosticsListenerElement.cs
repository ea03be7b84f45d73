/*
 * Template for the Default trace listener element: name, type name, init data, trace output
 * options and the extra attribute table, all declared without designer attributes.
 */
using System;
using nortenia.Configuration.Models;
using System.Diagnostics;
using System.Collections;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Diagnostics.ListenerElement, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "\\system.diagnostics\\trace\\listeners\\Default")]
public interface ISystemDiagnosticsListenerElement
    {
    Hashtable Attributes { get; set; }
    string Name { get; set; }
    TraceOptions TraceOutputOptions { get; set; }
    string TypeName { get; set; }
    string InitData { get; set; }
    }
}
