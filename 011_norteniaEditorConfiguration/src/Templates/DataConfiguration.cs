using System.Data;
using System.Data.Common;
using Microsoft.Data.ConnectionUI;

namespace nortenia.Editor.Configuration.Templates
{
    /// <summary>
    /// Fills a connection dialog with the ADO.NET providers registered on this machine and keeps
    /// the data source and provider chosen for it.
    /// </summary>
    public class DataConfiguration
    {
        /// <summary>
        /// owner is what the choices are kept for; null keeps them for this instance only.
        /// </summary>
        public DataConfiguration(object owner)
        {
            Owner = owner;
        }

        public object Owner { get; private set; }

        public string SelectedSource { get; private set; }

        public string SelectedProvider { get; private set; }

        /// <summary>
        /// Offers one data source per registered provider, when the dialog has none yet, and
        /// keeps source and provider (empty for none) as the chosen ones.
        /// </summary>
        public void LoadConfiguration(DataConnectionDialog dialog, string source, string provider)
        {
            if (dialog.DataSources.Count == 0)
            {
                foreach (DataRow row in DbProviderFactories.GetFactoryClasses().Rows)
                {
                    var dataSource = new DataSource((string)row["Name"]);
                    dataSource.Providers.Add(new DataProvider((string)row["InvariantName"]));
                    dialog.DataSources.Add(dataSource);
                }
            }
            SelectedSource = source;
            SelectedProvider = provider;
        }
    }
}
