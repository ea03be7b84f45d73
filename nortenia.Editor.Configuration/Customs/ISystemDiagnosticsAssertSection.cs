/*
 * Template for the system.diagnostics assert section, exposing the assert UI switch and the log
 * file name.
 */
using System;
using nortenia.Configuration.Models;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Diagnostics.AssertSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "\\system.diagnostics\\assert")]
public interface ISystemDiagnosticsAssertSection
       {
        bool AssertUIEnabled { get; set; }
        string LogFileName { get; set; }
    }
}
