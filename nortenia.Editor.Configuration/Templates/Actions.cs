/*
 * Opens the data connection dialog on a ConnectionStringSettings element and preselects the
 * SqlClient provider when the dialog offers one. The edited string is written back only when the
 * user confirms.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using nortenia.Configuration;
using Microsoft.Data.ConnectionUI;

namespace nortenia.Editor.Configuration.Templates
{
public static class Actions
    {
        public static bool EditConnectionString(object sectionElement)
        {
            IElementSection section = sectionElement as IElementSection;
            // sectionElement must be an IElementSection wrapping a ConnectionStringSettings;
            // otherwise the cast or a member access throws.
            var configElement = (System.Configuration.ConnectionStringSettings)section.ConfigurationElement;
            string connectionString = configElement.ConnectionString;
            DataConnectionDialog dialog = new DataConnectionDialog();
            DataConfiguration dataConfiguration = new DataConfiguration(null);
            dataConfiguration.LoadConfiguration(dialog, "", "");
            if (!LoadParameter(dialog, dataConfiguration, connectionString))
            {
                dataConfiguration.LoadConfiguration(dialog, "", "");
            }
            string old = dialog.ConnectionString;
            // If the dialog rejects the current string, the setter throws; putting back the
            // previous value still lets the dialog open.
            try
            {
                dialog.ConnectionString = connectionString;
            }
            catch (Exception)
            {
                dialog.ConnectionString = old;
            }
            // On OK every child form is refreshed so it shows the new string; on cancel the
            // element is untouched and false is returned.
            if (DataConnectionDialog.Show(dialog) == System.Windows.Forms.DialogResult.OK)
            {
                configElement.ConnectionString = dialog.ConnectionString;
                foreach (var item in section.Children)
                {
                    item.RefreshForm();
                }
                return true;
            }
            return false;
        }
        static bool LoadParameter(DataConnectionDialog dialog, DataConfiguration dataConfiguration, string connectionString)
        {
            foreach (DataSource source in dialog.DataSources)
            {
                foreach (DataProvider provider in source.Providers)
                {
                    if (provider.Name == "System.Data.SqlClient")
                    {
                        dataConfiguration.LoadConfiguration(dialog, source.Name, provider.Name);
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
