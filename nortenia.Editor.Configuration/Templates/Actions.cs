using System;
using System.Configuration;
using System.Windows.Forms;
using nortenia.Configuration;
using Microsoft.Data.ConnectionUI;

namespace nortenia.Editor.Configuration.Templates
{
/// <summary>
/// Handlers named by CustomDesignerActionAttribute on template interfaces.
/// </summary>
public static class Actions
    {
        /// <summary>
        /// The argument must be an IElementSection whose ConfigurationElement is a
        /// ConnectionStringSettings; otherwise the cast throws. Returns true only when the user
        /// confirms with OK, and only then is the element changed.
        /// </summary>
        public static bool EditConnectionString(object sectionElement)
        {
            IElementSection section = sectionElement as IElementSection;
            var configElement = (System.Configuration.ConnectionStringSettings)section.ConfigurationElement;
            string conn = configElement.ConnectionString;
            DataConnectionDialog dcd = new DataConnectionDialog();
            DataConfiguration dcs = new DataConfiguration(null);
            // Loads the dialog with no data source or provider selected. This is also the fallback
            // when no SqlClient provider is offered.
            dcs.LoadConfiguration(dcd, "", "");
            // The element's ProviderName is not consulted: the SqlClient provider is preselected
            // whenever one is listed.
            if (!LoadParameter(dcd, dcs, conn))
            {
                dcs.LoadConfiguration(dcd, "", "");
            }
            string old = dcd.ConnectionString;
            // If the dialog rejects the stored string, it keeps the value it had before, so the
            // user still gets a usable dialog.
            try
            {
                dcd.ConnectionString = conn;
            }
            catch (Exception)
            {
                dcd.ConnectionString = old;
            }
            if (DataConnectionDialog.Show(dcd) == System.Windows.Forms.DialogResult.OK)
            {
                configElement.ConnectionString = dcd.ConnectionString;
                // Child views are refreshed so they show the new connection string.
                foreach (var item in section.Children)
                {
                    item.RefreshForm();
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Selects the first data source that offers the System.Data.SqlClient provider. Returns
        /// false if no source does.
        /// </summary>
        static bool LoadParameter(DataConnectionDialog dcd, DataConfiguration dcs, string conn)
        {
            foreach (DataSource source in dcd.DataSources)
            {
                foreach (DataProvider provider in source.Providers)
                {
                    if (provider.Name == "System.Data.SqlClient")
                    {
                        dcs.LoadConfiguration(dcd, source.Name, provider.Name);
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
