/*
 * Template for IdnElement under the uri idn path, exposing only its Enabled scope.
 */
using System;
using nortenia.Configuration.Models;

namespace nortenia.Editor.Configuration.Customs
{
	[TemplateDesigner("System.Configuration.IdnElement, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "\\uri\\idn")]
public interface ISystemConfigurationIdnElement
    {
        System.UriIdnScope Enabled { get; set; }
    }
}
