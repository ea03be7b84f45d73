/*
 * Language picker that lists CultureInfo objects by English name, keeps OK disabled until one is
 * selected, and returns the pick through SelectedLanguage. For Add and Select, the constructor
 * fills the list with every named culture. For Remove, the caller fills Languages itself. A caller
 * can then narrow the list through SupportedLanguages, which sorts and rebuilds it and pre-selects
 * the culture whose name matches the suggestion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Languages.Properties;

namespace Languages {
    /// <summary>
    /// What a SelectionForm's chosen language is for.
    /// </summary>
    enum SelectionMode {
        Add,
        Remove,
        Select
    }

    /// <summary>
    /// Lets the user pick one language: one to add, one of the grid's to remove, or the one a
    /// file being imported is in.
    /// </summary>
    class SelectionForm : Form {
        /// <summary>
        /// Culture name taken from the imported file's name, e.g. "fr" for Sample.fr.resx, when
        /// the import is set to be automatic.
        /// </summary>
        string suggested;
        private ListBox lstLanguages;
        private Button btnOK;
        private Button btnCancel;

        public SelectionForm(SelectionMode mode)
            : this(mode, null) {
        }

        public SelectionForm(SelectionMode mode, string fileName) {
            InitializeComponent();
            // A suggestion is kept only when a file name is given and automatic import prompting
            // is on. It is the text after the file name's last dot, without the dot.
            if(!string.IsNullOrEmpty(fileName) && Settings.Default.AutoPromptForImport)
                suggested = Path.GetExtension(fileName).TrimStart('.');
            // Removing picks among the grid's languages, which the caller adds to Languages.
            if(mode != SelectionMode.Remove) {
                List<CultureInfo> cultures = new List<CultureInfo>(CultureInfo.GetCultures(CultureTypes.AllCultures));
                // Drops the invariant culture, whose Name is empty and which no language should be
                // picked as.
                cultures.RemoveAll(c => c.Name.Length == 0);
                SupportedLanguages = cultures;
            }
        }

        public ListBox.ObjectCollection Languages {
            get { return lstLanguages.Items; }
        }

        /// <summary>
        /// Limits the choice to these languages.
        /// </summary>
        public List<CultureInfo> SupportedLanguages {
            set {
                List<CultureInfo> cultures = new List<CultureInfo>(value);
                // Sorts a copy, so the caller's list keeps its order. English names compare by the
                // current culture's rules.
                cultures.Sort((a, b) => string.Compare(a.EnglishName, b.EnglishName, StringComparison.CurrentCulture));
                lstLanguages.BeginUpdate();
                lstLanguages.Items.Clear();
                foreach(CultureInfo culture in cultures) {
                    lstLanguages.Items.Add(culture);
                    // Names compare ignoring case, so a suggestion "FR" still selects the culture
                    // named "fr".
                    if(string.Equals(culture.Name, suggested, StringComparison.OrdinalIgnoreCase))
                        lstLanguages.SelectedItem = culture;
                }
                lstLanguages.EndUpdate();
            }
        }

        public CultureInfo SelectedLanguage {
            get { return (CultureInfo)lstLanguages.SelectedItem; }
        }

        private void lstLanguages_SelectedIndexChanged(object sender, EventArgs e) {
            // Keeps OK disabled while nothing is selected, so neither Enter on the AcceptButton
            // nor the double-click shortcut can close the form with a null SelectedLanguage.
            btnOK.Enabled = lstLanguages.SelectedItem != null;
        }

        private void InitializeComponent() {
            this.lstLanguages = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lstLanguages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstLanguages.DisplayMember = "EnglishName";
            this.lstLanguages.Location = new System.Drawing.Point(12, 12);
            this.lstLanguages.Size = new System.Drawing.Size(296, 316);
            this.lstLanguages.SelectedIndexChanged += new EventHandler(this.lstLanguages_SelectedIndexChanged);
            this.lstLanguages.DoubleClick += delegate { if(SelectedLanguage != null) btnOK.PerformClick(); };
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(152, 338);
            this.btnOK.Text = Current.Language.OKButton;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(233, 338);
            this.btnCancel.Text = Current.Language.CancelButton;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 372);
            this.Controls.Add(this.lstLanguages);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Current.Language.SelectLanguageLink;
            this.ResumeLayout(false);
        }
    }
}
