using System.Data;
using System.Data.Common;
using Microsoft.Data.ConnectionUI;

namespace nortenia.Editor.Configuration.Templates
{
    /// <summary>
    /// Fills a connection dialog with the ADO.NET providers registered on this machine.
    /// </summary>
    public class DataConfiguration
    {
        public DataConfiguration(object owner)
        {
        }

        /// <summary>
        /// Offers one data source per registered provider, when the dialog has none yet. The stand-in
        /// dialog has no selection, so source and provider (empty for none) are not shown.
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
        }
    }
}
