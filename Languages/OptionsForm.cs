/*
 * Dialog over three user settings. The constructor copies AppID, InitialDirectory and
 * TranslatorSupported into its controls. Restore defaults refills only the controls from each
 * setting's declared default and saves nothing. OK writes all three back and saves them, and
 * Cancel leaves the stored settings as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Languages.Properties;

namespace Languages {
    /// <summary>
    /// Edits the translator's application ID, the initial output folder and whether languages are
    /// limited to those the translator supports.
    /// </summary>
    class OptionsForm : Form {
        private Label lblAppID;
        private TextBox txtAppID;
        private Label lblInitialDirectory;
        private TextBox txtInitialDirectory;
        private CheckBox chkTranslatorSupported;
        private Button btnRestoreDefaults;
        private Button btnOK;
        private Button btnCancel;

        public OptionsForm() {
            InitializeComponent();
            txtAppID.Text = Settings.Default.AppID;
            txtInitialDirectory.Text = Settings.Default.InitialDirectory;
            chkTranslatorSupported.Checked = Settings.Default.TranslatorSupported;
        }

        private void btnRestoreDefaults_Click(object sender, EventArgs e) {
            // The declared defaults of AppID and InitialDirectory are empty strings, so restoring
            // clears both boxes.
            txtAppID.Text = (string)Settings.Default.Properties["AppID"].DefaultValue;
            txtInitialDirectory.Text = (string)Settings.Default.Properties["InitialDirectory"].DefaultValue;
            // The declared default is kept as the string "True", so it is parsed rather than cast
            // to bool.
            chkTranslatorSupported.Checked = bool.Parse((string)Settings.Default.Properties["TranslatorSupported"].DefaultValue);
        }

        /// <summary>
        /// btnOK carries DialogResult.OK, so this handler has saved the settings before the
        /// caller's ShowDialog returns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            Settings.Default.AppID = txtAppID.Text;
            Settings.Default.InitialDirectory = txtInitialDirectory.Text;
            Settings.Default.TranslatorSupported = chkTranslatorSupported.Checked;
            Settings.Default.Save();
        }

        private void InitializeComponent() {
            this.lblAppID = new Label();
            this.txtAppID = new TextBox();
            this.lblInitialDirectory = new Label();
            this.txtInitialDirectory = new TextBox();
            this.chkTranslatorSupported = new CheckBox();
            this.btnRestoreDefaults = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblAppID.AutoSize = true;
            this.lblAppID.Location = new Point(12, 12);
            this.lblAppID.Text = Current.Language.AppIdLabel;
            this.txtAppID.Location = new Point(12, 30);
            this.txtAppID.Size = new Size(376, 20);
            this.lblInitialDirectory.AutoSize = true;
            this.lblInitialDirectory.Location = new Point(12, 60);
            this.lblInitialDirectory.Text = Current.Language.InitialDirectoryLabel;
            this.txtInitialDirectory.Location = new Point(12, 78);
            this.txtInitialDirectory.Size = new Size(376, 20);
            this.chkTranslatorSupported.AutoSize = true;
            this.chkTranslatorSupported.Location = new Point(12, 108);
            this.chkTranslatorSupported.Text = Current.Language.TranslatorSupportedCheckBox;
            this.btnRestoreDefaults.AutoSize = true;
            this.btnRestoreDefaults.Location = new Point(12, 140);
            this.btnRestoreDefaults.Text = Current.Language.RestoreDefaultsButton;
            this.btnRestoreDefaults.Click += new EventHandler(this.btnRestoreDefaults_Click);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(232, 140);
            this.btnOK.Text = Current.Language.OKButton;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(313, 140);
            this.btnCancel.Text = Current.Language.CancelButton;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 176);
            this.Controls.AddRange(new Control[] { this.lblAppID, this.txtAppID, this.lblInitialDirectory,
                this.txtInitialDirectory, this.chkTranslatorSupported, this.btnRestoreDefaults, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Current.Language.OptionsButton;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
