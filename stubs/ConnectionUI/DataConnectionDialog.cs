// Stands in for the data connection dialog library (Microsoft.Data.ConnectionUI.dll and
// Microsoft.Data.ConnectionUI.Dialog.dll): a plain Windows Forms dialog where the connection string is
// typed, with the data sources and providers it is offered.
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    /// <summary>
    /// Asks the user for a connection string.
    /// </summary>
    public class DataConnectionDialog : Form
    {
        private readonly List<DataSource> _dataSources = new List<DataSource>();
        private readonly TextBox _connectionString = new TextBox { Dock = DockStyle.Top };

        public DataConnectionDialog()
        {
            Text = "Connection string";
            ClientSize = new System.Drawing.Size(420, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(250, 30) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(335, 30) };
            Controls.AddRange(new Control[] { _connectionString, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public ICollection<DataSource> DataSources { get { return _dataSources; } }

        /// <summary>
        /// A string that is not of the form key=value;... is refused with an ArgumentException.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString.Text; }
            set
            {
                new DbConnectionStringBuilder().ConnectionString = value;
                _connectionString.Text = value;
            }
        }

        public static DialogResult Show(DataConnectionDialog dialog)
        {
            return dialog.ShowDialog();
        }
    }

    /// <summary>
    /// A kind of data source, with the providers that reach it.
    /// </summary>
    public class DataSource
    {
        private readonly List<DataProvider> _providers = new List<DataProvider>();

        public DataSource(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public ICollection<DataProvider> Providers { get { return _providers; } }
    }

    /// <summary>
    /// A data provider, named by its invariant name (e.g. System.Data.SqlClient).
    /// </summary>
    public class DataProvider
    {
        public DataProvider(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
