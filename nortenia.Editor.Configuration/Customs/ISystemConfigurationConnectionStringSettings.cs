/*
 * Describes for the editor how a ConnectionStringSettings element under the connectionStrings path
 * is presented: its name, a read-only connection string and provider name, and an Edit action that
 * names Actions.EditConnectionString and passes the field's element, so changes go through the
 * connection dialog.
 */
using System;
using nortenia.Configuration.Models;
using System.ComponentModel;

namespace nortenia.Editor.Configuration.Customs
{
    [TemplateDesigner("System.Configuration.ConnectionStringSettings, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "\\connectionStrings\\ConnectionStrings")]
    public interface ISystemConfigurationConnectionStringSettings
    {
        string Name { get; set; }
        [CustomDesignerAttribute("String", ReadOnly = true)]
        [DisplayName("Connection string")]
        string ConnectionString { get; set; }

        [DisplayName("Provider name")]
        [CustomDesignerAttribute("String", ReadOnly=true)]
        string ProviderName { get; set; }

        [DisplayName("Edit")]
        [CustomDesignerActionAttribute(typeof(Templates.Actions), "EditConnectionString", Parametre = TypeParametre.fieldElement)]
        void Edit();
    }

}
