/*
 * Dialog that shows the saved application ID in a text box. Clicking OK writes the edited text
 * back to the user settings and saves them; Cancel closes without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Languages.Properties;

namespace Languages {
    /// <summary>
    /// Asks for the translator's application ID and saves it.
    /// </summary>
    class AppIdForm : Form {
        private Label lblAppID;
        private TextBox txtAppID;
        private Button btnOK;
        private Button btnCancel;

        public AppIdForm() {
            InitializeComponent();
            txtAppID.Text = Settings.Default.AppID;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            Settings.Default.AppID = txtAppID.Text;
            Settings.Default.Save();
        }

        private void InitializeComponent() {
            this.lblAppID = new Label();
            this.txtAppID = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblAppID.AutoSize = true;
            this.lblAppID.Location = new Point(12, 12);
            this.lblAppID.Text = Current.Language.AppIdLabel;
            this.txtAppID.Location = new Point(12, 30);
            this.txtAppID.Size = new Size(376, 20);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(232, 62);
            this.btnOK.Text = Current.Language.OKButton;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(313, 62);
            this.btnCancel.Text = Current.Language.CancelButton;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 98);
            this.Controls.AddRange(new Control[] { this.lblAppID, this.txtAppID, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Current.Language.Title;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
