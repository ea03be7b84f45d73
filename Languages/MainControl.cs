/*
 * Hosts a resource editor. String entries from .resx, .resources and project files fill a grid
 * that has Name and Comments columns plus one column per language; each language column is named
 * by its culture's EnglishName and tagged with its CultureInfo. The Load handler creates the
 * translator, the settings object and the first language column, so the import, translate and
 * generate paths depend on it having run. Translate sends the selected cells to the translator
 * asynchronously and counts one progress tick per row and target language. Generate packs each
 * language column into a ResourceLanguage for a ResourceGenerator. Any cell edit sets
 * shouldGenerate, which a successful generate clears and OnClose checks.
 */
#region UsingDirectives

using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Reflection;
using System.Security.Policy;
using Microsoft.Build.BuildEngine;
using Languages.Properties;

#endregion

namespace Languages {
    /// <summary>
    /// Editor control: a grid with Name and Comments columns plus one column per language, each
    /// tagged with its CultureInfo.
    /// </summary>
    class MainControl : UserControl {

        #region Private Constants

        /// <summary>
        /// Two filter entries for the open dialog. Import's switch acts on the four extensions
        /// listed here and ignores any other file the user picks.
        /// </summary>
        const string DialogFilter = "Resource Files|*.resx;*.resources|Project Files|*.csproj;*.vbproj";
        /// <summary>
        /// Kept upper case because extensions are upper-cased before the case-sensitive switch in
        /// Import.
        /// </summary>
        const string ResourcesExtension = ".RESOURCES";

        #endregion //Private Constants

        #region Private Data Members

        /// <summary>
        /// Starting folder for the Generate folder browser. Load fills it from the stored initial
        /// directory, Options refills it only when it is empty, and each accepted folder choice
        /// replaces it.
        /// </summary>
        string lastOutputPath;
        /// <summary>
        /// The object shown in the property grid. Project import writes namespace, output type,
        /// file name and stored generator values into it, and Generate wraps it in a
        /// ResourceGeneratorConfig.
        /// </summary>
        ResourceGeneratorSettings settings;
        /// <summary>
        /// Created in Load with the stored application ID. Its completion and error events drive
        /// the translate progress and the loop exit, and CheckAppID passes it a newly entered ID.
        /// </summary>
        ResourceTranslator translator;
        /// <summary>
        /// Set by the translator's error handler and polled by the translate loop.
        /// </summary>
        bool exitTranslateLoop;
        /// <summary>
        /// True while grid edits have not yet been generated.
        /// </summary>
        bool shouldGenerate;

        #endregion //Private Data Members

        #region Designer Fields

        private IContainer components;
        private TableLayoutPanel tlpMain;
        private DataGridView dataGrid;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colComments;
        private CustomPanel grpTranslate;
        private TableLayoutPanel tlpTranslate;
        private Button btnTranslate;
        private ComboBox cboTranslate;
        private Label lblFrom;
        private Label lblResults;
        private PictureBox picLogo;
        private Button btnRemoveRows;
        private Button btnAddLanguage;
        private Button btnOptions;
        private Button btnImport;
        private Button btnGenerate;
        private Button btnRemoveLanguage;
        private CheckBox chkAuto;
        private SplitContainer splitMain;
        private PropertyGrid prpSettings;
        private ComboBox cboDefaultLanguage;
        private SplitContainer splitProperties;
        private TableLayoutPanel tlpProperties;
        private Label lblPropertyName;
        private Label lblPropertyDescription;
        private ToolStrip toolStripMain;
        private ToolStripButton btnHideProperties;
        private ToolStripComboBox cboUserInteface;
        private ToolStripButton btnVisualStudio;
        private ToolStripSeparator toolStripSeparator1;
        private ProgressBar prgTranslate;

        #endregion //Designer Fields

        #region Public Properties

        /// <summary>
        /// The getter reports only the button's visibility. The setter also shows or hides the
        /// separator, so the two always appear together.
        /// </summary>
        public bool VisualStudioButton {
            get { return btnVisualStudio.Visible; }
            set {
                toolStripSeparator1.Visible = value;
                btnVisualStudio.Visible = value;
            }
        }

        /// <summary>
        /// Overridden by hosts. When true, generation runs in-process and stored generator settings
        /// are not imported.
        /// </summary>
        public virtual bool InVisualStudio {
            // False here, so the base control runs generation in a separate AppDomain and reads
            // stored generator settings during project imports.
            get { return false; }
        }

        #endregion //Public Properties

        #region Constructor

        /// <summary>
        /// Only builds the controls and wires their events. settings and translator stay null until
        /// the Load handler runs, and the public import methods use both.
        /// </summary>
        public MainControl() {
            InitializeComponent();
        }

        #endregion //Constructor

        #region Public Methods

        /// <summary>
        /// Imports either a .resx or .resources file
        /// </summary>
        /// <param name="file">File to import from</param>
        public void ImportResourceFile(string file) {
            // An empty path or a file that does not exist does nothing and shows no message.
            if(!string.IsNullOrEmpty(file) && File.Exists(file)) {
                // Both compares below ignore case, so the letter case of the extension does not
                // matter.
                string extension = Path.GetExtension(file).ToUpperInvariant();
                // Extensions other than .resx and .resources are ignored silently.
                if(string.Equals(extension, ResourceGenerator.ResxExtension.ToUpper(), StringComparison.OrdinalIgnoreCase)) {
                    ImportResource(file, true);
                }
                else if(string.Equals(extension, ResourcesExtension, StringComparison.OrdinalIgnoreCase)) {
                    ImportResource(file, false);
                }
            }
        }

        /// <summary>
        /// Imports a .csproj or .vbproj file
        /// </summary>
        /// <param name="file">File to import from</param>
        public void ImportProjectFile(string file) {
            if(!string.IsNullOrEmpty(file) && File.Exists(file)) {
                // Any exception from loading or walking the project is caught below and shown as a
                // message. Resource files imported before the failure stay in the grid.
                Project project = new Project();
                try {
                    project.Load(file);
                    string root = Path.GetDirectoryName(file);
                    // Walks every item group. item.Name is the item type, and FinalItemSpec is the
                    // evaluated include path.
                    foreach(BuildItemGroup group in project.ItemGroups) {
                        if(group != null) {
                            foreach(BuildItem item in group) {
                                if(item != null) {
                                    switch(item.Name) {
                                        case "EmbeddedResource":
                                            // EmbeddedResource paths are relative to the project
                                            // folder. ImportResourceFile skips anything that is
                                            // not .resx or .resources.
                                            ImportResourceFile(Path.Combine(root, item.FinalItemSpec));
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // This must run before the settings path is built, because it fills
                    // settings.FileName. Without a Release OutputPath, directoryName stays empty
                    // and the file is looked for in the project folder.
                    string directoryName = ImportBuildProperties(project.PropertyGroups);
                    // Example: a root of C:\Proj, a Release OutputPath of bin\Release\ and
                    // AssemblyName Foo with OutputType Library give C:\Proj\bin\Release\Foo.dll,
                    // the Release build output. Path.Combine drops root when directoryName is
                    // itself an absolute path.
                    string generatorSettingsFile = Path.Combine(root, Path.Combine(directoryName, settings.FileName));
                    // Inside Visual Studio the stored generator settings are not imported.
                    if(!InVisualStudio && File.Exists(generatorSettingsFile)) {
                        // Both are declared outside the try so the finally block can unload the
                        // domain and then read config.
                        ResourceGeneratorConfig config = null;
                        AppDomain domain = null;
                        try {
                            // The configuration is loaded in a separate domain. Unloading that
                            // domain also unloads any assemblies loaded into it.
                            domain = AppDomain.CreateDomain("Language Resource Generator");
                            // The generator type is created inside the new domain from this same
                            // assembly, found by its full assembly name and its type name.
                            ResourceGenerator generator = (ResourceGenerator)domain.CreateInstanceAndUnwrap(
                                Assembly.GetExecutingAssembly().FullName, "Languages.ResourceGenerator");
                            config = generator.LoadConfiguration(generatorSettingsFile);
                        }
                        finally {
                            if(domain != null) {
                                AppDomain.Unload(domain);
                                // These reads happen after Unload, so config must have crossed the
                                // domain boundary as a copy. A proxy would fail here.
                                if(config != null) {
                                    settings.Company = config.Company;
                                    settings.Description = config.Description;
                                    settings.FileVersion = config.FileVersion;
                                    settings.Guid = config.Guid;
                                    settings.Product = config.Product;
                                    settings.Title = config.Title;
                                    settings.Version = config.Version;
                                    // Language goes to the application settings rather than to
                                    // settings, and it is not saved here.
                                    Settings.Default.Language = config.Language;
                                    settings.Class = config.Class;
                                    settings.NameSpace = config.NameSpace;
                                    settings.Interface = config.Interface;
                                    settings.WPFSupport = config.WPFSupport;
                                }
                            }
                        }
                    }
                }
                catch(Exception e) {
                    // The exception's Source becomes the message box title.
                    ShowMessage(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Checks if the user still wants to generate data
        /// </summary>
        /// <param name="e">Even args</param>
        public virtual void OnClose(FormClosingEventArgs e) {
            if(shouldGenerate) {
                // Answering Yes cancels the close so the user can still generate. Any cell edit
                // since the last successful generate sets shouldGenerate. The message's {0}, where
                // it has one, is the number of files to generate: one per language column.
                if(ShowMessage(string.Format(Current.Language.GenerateMessage, dataGrid.Columns.Count - 2),
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    e.Cancel = true;
                }
            }
        }
        #endregion //Public Methods

        #region Protected Methods

        /// <summary>
        /// Imports resource files
        /// </summary>
        protected virtual void Import() {
            // Several files can be picked, and they are handled one at a time in FileNames order.
            // Each resource file opens its own language selection dialog.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = DialogFilter;
            dialog.Multiselect = true;
            if(dialog.ShowDialog() == DialogResult.OK) {
                foreach(string file in dialog.FileNames) {
                    // Upper-cased so the constant labels in the case-sensitive switch below match
                    // any letter case.
                    string extension = Path.GetExtension(file).ToUpperInvariant();
                    switch(extension) {
                        case ResourcesExtension:
                        case ".RESX":
                            ImportResourceFile(file);
                            break;
                        case ".VBPROJ":
                        case ".CSPROJ":
                            ImportProjectFile(file);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a message box
        /// </summary>
        /// <param name="message">The message to show</param>
        /// <param name="title">The title of the message box</param>
        /// <param name="buttons">The buttons for the message box</param>
        /// <param name="icon">The icon for the message box</param>
        protected virtual DialogResult ShowMessage(string message,
            string title, MessageBoxButtons buttons, MessageBoxIcon icon) {
            // Virtual so a host can route messages its own way.
            return MessageBox.Show(message, title, buttons, icon);
        }

        /// <summary>
        /// Releases the designer component container before the base control's resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //Protected Methods

        #region Private Methods

        /// <summary>
        /// The saved UI language is applied first so later captions are localized. The combo boxes
        /// are filled only after the first language column exists, so the default language combo
        /// has an item to select.
        /// </summary>
        private void MainControl_Load(object sender, EventArgs e) {
            List<ILanguage> installedLanguages = Current.GetLanguages();
            foreach(ILanguage installedLanguage in installedLanguages) {
                // Selecting the saved UI language fires cboUserInteface_SelectedIndexChanged,
                // which applies the localized texts.
                cboUserInteface.Items.Add(installedLanguage);
                if(installedLanguage.Culture.Name == Settings.Default.UILanguage)
                    cboUserInteface.SelectedItem = installedLanguage;
            }
            // The stored ID may be empty. CheckAppID asks for one when translation or language
            // selection needs it.
            translator = new ResourceTranslator(Settings.Default.AppID);
            translator.ResourceTranslateCompleted += new EventHandler<ResourceTranslateCompletedEventArgs>(translator_ResourceTranslateCompleted);
            translator.ErrorOccurred += new EventHandler<UnhandledExceptionEventArgs>(translator_ErrorOccurred);
            // A new settings object is created on each load, and the property grid edits this
            // instance directly.
            settings = new ResourceGeneratorSettings();
            prpSettings.SelectedObject = settings;
            // If the stored language name is not a valid culture, it is reset to "en", saved, and
            // the add is retried. The retry has no catch of its own.
            try {
                AddLanguage(new CultureInfo(settings.Language));
            }
            catch {
                // In case all goes to heck, reset the default language.
                Settings.Default.Language = "en";
                Settings.Default.Save();
                AddLanguage(new CultureInfo(settings.Language));
            }
            PopulateComboBoxes();
            // Assigning Checked raises CheckedChanged only when the value differs from the
            // designer default: Visual Studio unchecked, properties checked, auto import
            // unchecked. Those handlers apply the state and save it again. Example: a stored
            // HideProperties of true unchecks the button, and its handler collapses the properties
            // panel.
            btnVisualStudio.Checked = Settings.Default.VisualStudio;
            // The button checked means properties are visible; the stored setting holds the
            // opposite.
            btnHideProperties.Checked = !Settings.Default.HideProperties;
            chkAuto.Checked = Settings.Default.AutoPromptForImport;
            lastOutputPath = Settings.Default.InitialDirectory;
            // Cleared last so nothing raised during startup counts as an unsaved edit.
            shouldGenerate = false;
        }

        /// <summary>
        /// Copies every caption from Current.Language into the controls. ParentForm is null while
        /// the control is not on a form, and then only the control's own Text is set. The Visual
        /// Studio button's tooltip is set only by its CheckedChanged handler.
        /// </summary>
        private void LoadLanguage() {
            if(ParentForm != null) ParentForm.Text = Current.Language.Title;
            Text = Current.Language.Title;
            colName.HeaderText = Current.Language.NameColumn;
            colComments.HeaderText = Current.Language.CommentsColumn;
            btnImport.Text = Current.Language.ImportButton;
            btnOptions.Text = Current.Language.OptionsButton;
            btnGenerate.Text = Current.Language.GenerateButton;
            btnAddLanguage.Text = Current.Language.AddLanguageButton;
            btnRemoveLanguage.Text = Current.Language.RemoveLanguageButton;
            btnRemoveRows.Text = Current.Language.RemoveRowsButton;
            btnTranslate.Text = Current.Language.TranslateButton;
            lblFrom.Text = Current.Language.FromLabel;
            lblResults.Text = Current.Language.PoweredByLabel;
            chkAuto.Text = Current.Language.AutoImportCheckBox;
            if(btnHideProperties.Checked)
                btnHideProperties.ToolTipText = Current.Language.HidePropertiesButton;
            else
                btnHideProperties.ToolTipText = Current.Language.ShowPropertiesButton;
            // The name and description header above the property grid is collapsed only for an
            // English UI.
            splitProperties.Panel1Collapsed =
                (Current.Language.Culture.Name == "en" ? true : false);
            // Redraws the property grid after the UI texts change.
            prpSettings.Refresh();
        }

        /// <summary>
        /// A null selection is ignored. Otherwise the chosen language becomes current, its culture
        /// name is saved so Load can reselect it, and all captions are reloaded.
        /// </summary>
        private void cboUserInteface_SelectedIndexChanged(object sender, EventArgs e) {
            if(cboUserInteface.SelectedItem != null) {
                Current.Language = (ILanguage)cboUserInteface.SelectedItem;
                Settings.Default.UILanguage = Current.Language.Culture.Name;
                Settings.Default.Save();
                LoadLanguage();
            }
        }

        /// <summary>
        /// Fires whenever PopulateComboBoxes sets the index, so rebuilding the combos also saves
        /// the default language again.
        /// </summary>
        private void cboDefaultLanguage_SelectedIndexChanged(object sender, EventArgs e) {
            if(cboDefaultLanguage.SelectedItem != null) {
                CultureInfo ci = (CultureInfo)cboDefaultLanguage.SelectedItem;
                // The chosen culture's name is saved as the default language for generation.
                Settings.Default.Language = ci.Name;
                Settings.Default.Save();
                // Redraws the property grid after the save.
                prpSettings.Refresh();
            }
        }

        /// <summary>
        /// Shows, in the header above the property grid, the name and description that
        /// GeneratorSetting returns for the selected property's label.
        /// </summary>
        private void prpSettings_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e) {
            GeneratorSetting setting = GeneratorSetting.Get(e.NewSelection.Label);
            lblPropertyName.Text = setting.Name;
            lblPropertyDescription.Text = setting.Description;
        }

        /// <summary>
        /// Any edit in the property grid saves the application settings straight away.
        /// </summary>
        private void prpSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
            Settings.Default.Save();
        }

        /// <summary>
        /// Checked means the properties panel is shown. The tooltip names the action a click would
        /// take, and the opposite of Checked is stored as HideProperties.
        /// </summary>
        private void btnHideProperties_CheckedChanged(object sender, EventArgs e) {
            if(btnHideProperties.Checked)
                btnHideProperties.ToolTipText = Current.Language.HidePropertiesButton;
            else
                btnHideProperties.ToolTipText = Current.Language.ShowPropertiesButton;
            splitMain.Panel1Collapsed = !btnHideProperties.Checked;
            Settings.Default.HideProperties = !btnHideProperties.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// The tooltip follows the checked state, taken from Current.Language. The state is saved
        /// so Load can restore it.
        /// </summary>
        private void btnVisualStudio_CheckedChanged(object sender, EventArgs e) {
            if(btnVisualStudio.Checked)
                btnVisualStudio.ToolTipText = Current.Language.VisualStudioButtonActiveProject;
            else
                btnVisualStudio.ToolTipText = Current.Language.VisualStudioButtonDialogPrompt;
            Settings.Default.VisualStudio = btnVisualStudio.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Checks run in this order: enough rows, a real selection, enough language columns, a
        /// chosen source, an application ID and a supported source. Each of the last three returns
        /// without any message of its own.
        /// </summary>
        private void btnTranslate_Click(object sender, EventArgs e) {
            // The grid always holds the new-row placeholder, so fewer than 2 rows means no data to
            // translate.
            if(dataGrid.Rows.Count < 2)
                return;
            // A selected new-row placeholder alone is no data row to translate.
            if(dataGrid.SelectedRows.Count < 1 || (dataGrid.SelectedRows.Count == 1 && dataGrid.SelectedRows[0].IsNewRow)) {
                ShowMessage(Current.Language.SelectRowsTranslateMessage,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Needs Name, Comments and at least two language columns: one source and one target.
            if(dataGrid.Columns.Count < 4) {
                ShowMessage(Current.Language.TwoLanguagesTranslateMessage,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // With no source language chosen, nothing happens.
            if(cboTranslate.SelectedItem != null) {
                if(!CheckAppID())
                    return;
                CultureInfo ci = (CultureInfo)cboTranslate.SelectedItem;
                // An unsupported source language returns silently, before the layout is disabled.
                if(!translator.SupportedLanguages.Contains(ci))
                    return;
                // The layout stays disabled until the last progress tick, a translator error or
                // the exit check below re-enables it.
                tlpMain.Enabled = false;
                // Starting at 1 means that the tick which finds Value equal to Maximum is the last
                // one. Example: with a Maximum of 4, three ticks take Value from 1 to 2, 3 and 4,
                // and the fourth tick re-enables the layout.
                prgTranslate.Value = 1;
                int totalLength = dataGrid.SelectedRows.Count;
                // Target languages are all columns except Name, Comments and the source. Five
                // columns give 2 targets, so 3 selected rows including the new row give a Maximum
                // of 2 × 2 = 4. The new row is taken off only where it is among the selected rows.
                int totalColumns = dataGrid.Columns.Count - 3;
                if(dataGrid.SelectedRows.Contains(dataGrid.Rows[dataGrid.NewRowIndex]))
                    totalLength--;
                prgTranslate.Maximum = totalLength * totalColumns;
                prgTranslate.Visible = true;
                // Cleared before any request is sent, so an error from an earlier run cannot stop
                // this one.
                exitTranslateLoop = false;
                // Rows are visited in SelectedRows order. The new-row placeholder is skipped here
                // and was already left out of the total.
                foreach(DataGridViewRow row in dataGrid.SelectedRows) {
                    // Each (row, target language) pair produces exactly one completion tick,
                    // whether it is translated, skipped as unsupported, or skipped for an empty
                    // source. Every branch must keep that count, or the bar never reaches Maximum
                    // and the layout stays disabled.
                    if(!row.IsNewRow) {
                        // Language columns are named by CultureInfo.EnglishName, so that name is
                        // the cell key throughout this class.
                        string original = row.Cells[ci.EnglishName].Value as string;
                        if(!string.IsNullOrEmpty(original)) {
                            // Every column here is a text box column: the two designer columns and
                            // those added by AddLanguage.
                            foreach(DataGridViewTextBoxColumn column in dataGrid.Columns) {
                                if(!column.Name.Equals(colName.Name) &&
                                    !column.Name.Equals(colComments.Name) &&
                                    !column.Name.Equals(ci.EnglishName)) {
                                    // The Tag holds the CultureInfo stored by AddLanguage.
                                    CultureInfo column_ci = (CultureInfo)column.Tag;
                                    if(translator.SupportedLanguages.Contains(column_ci)) {
                                        TranslationResource resource = new TranslationResource();
                                        // The row index and target column name travel with the
                                        // request so the asynchronous result can find its cell.
                                        resource.Index = row.Index;
                                        resource.EnglishName = column_ci.EnglishName;
                                        // The name and comment are only copied into the request.
                                        // The grid write-back uses Index and EnglishName.
                                        resource.PropertyName = row.Cells[colName.Name].Value as string;
                                        resource.Comment = row.Cells[colComments.Name].Value as string;
                                        translator.TranslateAsync(original, ci, column_ci, resource);
                                        // This gives a 150ms pause before starting the next thread.
                                        Thread.Sleep(150);
                                    }
                                    else {
                                        // An unsupported target still counts as one tick, so the
                                        // progress total stays consistent.
                                        ResourceTranslateCompleted(null);
                                    }
                                }
                                // Pumping messages here lets the marshalled completion and error
                                // callbacks run on the UI thread while this loop is still going.
                                // Without it, exitTranslateLoop could never be seen as set.
                                Application.DoEvents();
                                // Checked after every column, Name and Comments included, so a
                                // stop takes effect within one column.
                                if(exitTranslateLoop) {
                                    tlpMain.Enabled = true;
                                    return;
                                }
                            }
                        }
                        else {
                            // An empty source cell skips all of its targets at once, still ticking
                            // once per target column.
                            for(int i = 0; i < totalColumns; i++) {
                                ResourceTranslateCompleted(null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every selected row except the new-row placeholder, each by its current index.
        /// The layout is disabled while the rows are removed.
        /// </summary>
        private void btnRemoveRows_Click(object sender, EventArgs e) {
            if(dataGrid.SelectedRows.Count > 0) {
                tlpMain.Enabled = false;
                foreach(DataGridViewRow dgvr in dataGrid.SelectedRows) {
                    if(!dgvr.IsNewRow) dataGrid.Rows.RemoveAt(dgvr.Index);
                }
                tlpMain.Enabled = true;
            }
        }

        private void btnAddLanguage_Click(object sender, EventArgs e) {
            // When the translator is in use, an application ID is required before languages can be
            // chosen.
            if(Settings.Default.TranslatorSupported && !CheckAppID()) {
                return;
            }
            using(SelectionForm sd = new SelectionForm(SelectionMode.Add)) {
                // When adding new languages, only let them select one of the ones
                // supported by the automatic translater.
                if(Settings.Default.TranslatorSupported)
                    sd.SupportedLanguages = translator.SupportedLanguages;
                if(sd.ShowDialog(this) == DialogResult.OK) {
                    // AddLanguage ignores a culture whose EnglishName already has a column.
                    AddLanguage(sd.SelectedLanguage);
                }
                sd.Close();
            }
            // The combos are rebuilt whether or not a language was added.
            PopulateComboBoxes();
        }

        private void btnRemoveLanguage_Click(object sender, EventArgs e) {
            // More than two columns means at least one language column exists to remove.
            if(dataGrid.Columns.Count > 2) {
                // The dialog is offered the CultureInfo tags of every language column.
                using(SelectionForm sd = new SelectionForm(SelectionMode.Remove)) {
                    foreach(DataGridViewTextBoxColumn column in dataGrid.Columns) {
                        if(!column.Name.Equals(colName.Name) && !column.Name.Equals(colComments.Name))
                            sd.Languages.Add(column.Tag);
                    }
                    if(sd.ShowDialog(this) == DialogResult.OK) {
                        // The chosen culture's EnglishName is the name AddLanguage gave its
                        // column, so removing by that name drops the column and all of its cells.
                        dataGrid.Columns.Remove(sd.SelectedLanguage.EnglishName);
                    }
                    sd.Close();
                }
                // The combos are rebuilt so a removed language no longer appears in them.
                PopulateComboBoxes();
            }
        }

        private void btnOptions_Click(object sender, EventArgs e) {
            using(OptionsForm sd = new OptionsForm()) {
                if(sd.ShowDialog(this) == DialogResult.OK) {
                    // Falls back to the stored initial directory only if no output folder has been
                    // chosen yet.
                    if(string.IsNullOrEmpty(lastOutputPath))
                        lastOutputPath = Settings.Default.InitialDirectory;
                    // Redraws the property grid after the options dialog closes with OK.
                    prpSettings.Refresh();
                }
                sd.Close();
            }
        }

        /// <summary>
        /// Any failure to launch the link is ignored.
        /// </summary>
        private void picLogo_Click(object sender, EventArgs e) {
            try {
                // Starts the link resource with the shell's default handler.
                System.Diagnostics.Process.Start(Resources.BingLink);
            }
            catch
            { }
        }

        private void chkAuto_CheckedChanged(object sender, EventArgs e) {
            // The checkbox state is saved at once.
            Settings.Default.AutoPromptForImport = chkAuto.Checked;
            Settings.Default.Save();
        }

        private void btnImport_Click(object sender, EventArgs e) {
            // An import may add language columns, so the translate and default language combos are
            // rebuilt afterwards, even when the dialog was cancelled.
            Import();
            PopulateComboBoxes();
        }

        private void btnGenerate_Click(object sender, EventArgs e) {
            // Needs at least one language column and one data row besides the new-row placeholder;
            // otherwise the click does nothing.
            if(dataGrid.Columns.Count > 2 && dataGrid.Rows.Count > 1) {
                tlpMain.Enabled = false;
                // One ResourceLanguage per language column, in grid column order, each holding
                // every data row.
                ResourceLanguageCollection languages = new ResourceLanguageCollection();
                foreach(DataGridViewTextBoxColumn column in dataGrid.Columns) {
                    if(!column.Name.Equals(colName.Name, StringComparison.Ordinal) &&
                        !column.Name.Equals(colComments.Name, StringComparison.Ordinal)) {
                        ResourceLanguage language = new ResourceLanguage();
                        language.Resources = new ResourceCollection();
                        // CultureName is the culture's Name, for example "fr-FR" for French
                        // (France), not the EnglishName used as the column key.
                        language.CultureName = ((CultureInfo)column.Tag).Name;
                        foreach(DataGridViewRow row in dataGrid.Rows) {
                            if(!row.IsNewRow) {
                                Resource resource = new Resource();
                                // Every data row must have a name and a value in every language
                                // column. The first empty cell aborts the whole generation before
                                // any folder is chosen.
                                resource.PropertyName = (string)row.Cells[colName.Name].Value;
                                resource.Value = (string)row.Cells[column.Name].Value;
                                if(!string.IsNullOrEmpty(resource.PropertyName) &&
                                    !string.IsNullOrEmpty(resource.Value)) {
                                    // The comment may be null; it is not checked.
                                    resource.Comment = (string)row.Cells[colComments.Name].Value;
                                    language.Resources.Add(resource);
                                }
                                else {
                                    ShowMessage(Current.Language.NullStringsCommentsMessage,
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    tlpMain.Enabled = true;
                                    return;
                                }
                            }
                        }
                        // Reached only when every row of this column passed the check above.
                        languages.Add(language);
                    }
                }
                // The dialog opens at the last used folder.
                using(FolderBrowserDialog fbd = new FolderBrowserDialog()) {
                    fbd.Description = Current.Language.SelectFolderMessage;
                    fbd.SelectedPath = lastOutputPath;
                    if(fbd.ShowDialog() == DialogResult.OK) {
                        // Stored only once the user accepts a folder, so cancelling keeps the
                        // previous one.
                        lastOutputPath = fbd.SelectedPath;
                        AppDomain domain = null;
                        try {
                            ResourceGenerator generator = null;
                            // In Visual Studio the generator runs in-process. Otherwise it runs in
                            // a separate domain that the finally block always unloads.
                            if(InVisualStudio) {
                                generator = new ResourceGenerator();
                            }
                            else {
                                domain = AppDomain.CreateDomain("Language Resource Generator");
                                generator = (ResourceGenerator)domain.CreateInstanceAndUnwrap(
                                    Assembly.GetExecutingAssembly().FullName, "Languages.ResourceGenerator");
                            }
                            
                            // Built from settings just before generating, so the property grid's
                            // current values are used.
                            ResourceGeneratorConfig config = new ResourceGeneratorConfig(settings);
                            generator.Generate(fbd.SelectedPath, config, languages);
                            // Cleared only after a successful generate, so a failure still
                            // triggers the prompt on close.
                            shouldGenerate = false;
                        }
                        catch(Exception ex) {
                            ShowMessage(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        finally {
                            if(domain != null)
                                AppDomain.Unload(domain);
                        }
                    }
                    // Re-enabled whether the folder dialog was accepted or cancelled.
                    tlpMain.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Also raised when code sets a cell's Value, so imported and translated values count as
        /// unsaved changes too.
        /// </summary>
        private void dataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            shouldGenerate = true;
        }

        /// <summary>
        /// Besides setting the exit flag, shows the exception with its Source as title and
        /// re-enables the layout.
        /// </summary>
        private void translator_ErrorOccurred(object sender, UnhandledExceptionEventArgs e) {
            // Stops the translate loop at its next DoEvents check.
            exitTranslateLoop = true;
            if(e.ExceptionObject != null) {
                Exception ex = (Exception)e.ExceptionObject;
                ShowMessage(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            tlpMain.Enabled = true;
        }

        /// <summary>
        /// Whichever thread raises the event, the grid write and the tick run in
        /// ResourceTranslateCompleted on the UI thread.
        /// </summary>
        private void translator_ResourceTranslateCompleted(object sender, ResourceTranslateCompletedEventArgs e) {
            if(this.InvokeRequired) {
                // Translation results may arrive on a worker thread. Invoke blocks until the grid
                // update has run on the UI thread.
                this.Invoke(new TranslateCompleted(ResourceTranslateCompleted), e);
            }
            else {
                ResourceTranslateCompleted(e);
            }
        }

        /// <summary>
        /// Matches ResourceTranslateCompleted, so Invoke can call it with the event args as its one
        /// argument.
        /// </summary>
        private delegate void TranslateCompleted(ResourceTranslateCompletedEventArgs e);

        /// <summary>
        /// A null argument is only a progress tick. The completion that finds the bar already at
        /// Maximum re-enables the layout.
        /// </summary>
        private void ResourceTranslateCompleted(ResourceTranslateCompletedEventArgs e) {
            // A null or cancelled result writes nothing but still counts as one tick below.
            if(e != null && !e.Cancelled) {
                if(e.Resource != null) {
                    // A result whose row index is no longer inside the grid is dropped instead of
                    // throwing.
                    if(e.Resource.Index > -1 && e.Resource.Index < dataGrid.Rows.Count) {
                        // The cell is found by row index and by the target column name, which is
                        // the culture's EnglishName.
                        if(!string.IsNullOrEmpty(e.Resource.EnglishName))
                            dataGrid.Rows[e.Resource.Index].Cells[e.Resource.EnglishName].Value = e.Resource.Value;
                    }
                }
            }
            if(prgTranslate.Value < prgTranslate.Maximum)
                prgTranslate.Value += 1;
            else
                tlpMain.Enabled = true;
        }

        #endregion //Private Methods

        #region Private MainForm Import Methods

        /// <summary>
        /// Needs an application ID when translation is supported, as adding a language does.
        /// Without an ID, nothing is imported.
        /// </summary>
        private void ImportResource(string file, bool resX) {
            if(Settings.Default.TranslatorSupported && !CheckAppID()) {
                return;
            }
            // The selection dialog gets the file's base name, for example "Strings.fr" for
            // Strings.fr.resx, and its title is extended with the full file name.
            using(SelectionForm sd = new SelectionForm(SelectionMode.Select, Path.GetFileNameWithoutExtension(file))) {
                if(Settings.Default.TranslatorSupported)
                    sd.SupportedLanguages = translator.SupportedLanguages;
                sd.Text += " - " + Path.GetFileName(file);
                if(sd.ShowDialog(this) == DialogResult.OK) {
                    // The column must exist before importing, since cells are addressed by the
                    // culture's EnglishName.
                    AddLanguage(sd.SelectedLanguage);
                    // resX picks the reader: true for XML ResX, false for binary .resources.
                    if(resX)
                        ImportResX(file, sd.SelectedLanguage);
                    else
                        ImportResources(file, sd.SelectedLanguage);
                }
                sd.Close();
            }
        }

        /// <summary>
        /// Reads every entry of the ResX file and merges string entries into the grid under the
        /// given culture's column. The reader is closed even when reading throws.
        /// </summary>
        private void ImportResX(string fileName, CultureInfo info) {
            ResXResourceReader reader = null;
            try {
                reader = new ResXResourceReader(fileName);
                // Data nodes give access to each entry's comment and type name before its value is
                // materialized.
                reader.UseResXDataNodes = true;
                foreach(DictionaryEntry entry in reader) {
                    ResXDataNode node = (ResXDataNode)entry.Value;
                    // Null is passed for the referenced assemblies, both when resolving the type
                    // name and when reading the value.
                    AssemblyName[] referencedAssemblies = null;
                    string typeName = node.GetValueTypeName(referencedAssemblies);
                    // A type name that does not resolve gives null, so that entry is skipped like
                    // any non-string entry.
                    Type type = Type.GetType(typeName);
                    // Only string entries are imported. An existing row with the same name is
                    // updated, and its comment is replaced only by a non-empty one.
                    if(type == typeof(string)) {
                        bool found = false;
                        foreach(DataGridViewRow row in dataGrid.Rows) {
                            if(!row.IsNewRow) {
                                string name = row.Cells[colName.Name].Value as string;
                                // Names must match exactly, including case, and only the first
                                // matching row is updated.
                                if(name == (string)entry.Key) {
                                    if(!string.IsNullOrEmpty(node.Comment))
                                        row.Cells[colComments.Name].Value = node.Comment;
                                    // For an existing row, the value always replaces this
                                    // language's cell.
                                    row.Cells[info.EnglishName].Value = node.GetValue(referencedAssemblies);
                                    found = true;
                                    break;
                                }
                            }
                        }
                        if(!found) {
                            // Rows.Add places the new row before the new-row placeholder and
                            // returns its index.
                            int index = dataGrid.Rows.Add();
                            dataGrid.Rows[index].Cells[colName.Name].Value = entry.Key;
                            dataGrid.Rows[index].Cells[colComments.Name].Value = node.Comment;
                            dataGrid.Rows[index].Cells[info.EnglishName].Value = node.GetValue(referencedAssemblies);
                        }
                    }
                }
            }
            finally {
                if(reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Same merge as ImportResX, for a binary .resources file: string entries update the
        /// matching row or add a new one, and the reader is closed in the finally block.
        /// </summary>
        private void ImportResources(string fileName, CultureInfo info) {
            ResourceReader reader = null;
            IDictionaryEnumerator enumerator = null;
            try {
                reader = new ResourceReader(fileName);
                enumerator = reader.GetEnumerator();
                while(enumerator.MoveNext()) {
                    string key = (string)enumerator.Key;
                    string resType;
                    byte[] data;
                    // Only the type name is used; the raw bytes are not read any further.
                    reader.GetResourceData(key, out resType, out data);
                    Type type = Type.GetType(resType);
                    // For primitive entries, ResourceReader reports the type as
                    // "ResourceTypeCode.String" rather than a CLR type name. Both forms must be
                    // accepted to pick up strings.
                    if(type == typeof(string) || String.Equals(resType, "ResourceTypeCode.String")) {
                        bool found = false;
                        foreach(DataGridViewRow row in dataGrid.Rows) {
                            if(!row.IsNewRow) {
                                string name = row.Cells[colName.Name].Value as string;
                                if(name == key) {
                                    // Binary .resources files carry no comments, so only the
                                    // language cell is written.
                                    row.Cells[info.EnglishName].Value = enumerator.Value;
                                    found = true;
                                    break;
                                }
                            }
                        }
                        if(!found) {
                            int index = dataGrid.Rows.Add();
                            dataGrid.Rows[index].Cells[colName.Name].Value = key;
                            // A new row gets no comment, so its Comments cell stays empty.
                            dataGrid.Rows[index].Cells[info.EnglishName].Value = enumerator.Value;
                        }
                    }
                }
            }
            finally {
                if(reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Scans every property in every group of the project. It fills the namespace, code
        /// language and output file name of settings, and returns the Release OutputPath for
        /// ImportProjectFile to combine with the project folder.
        /// </summary>
        private string ImportBuildProperties(BuildPropertyGroupCollection collection) {
            string directoryName = string.Empty;
            string extension = string.Empty;
            string fileName = string.Empty;
            foreach(BuildPropertyGroup group in collection) {
                if(group != null) {
                    foreach(BuildProperty prop in group) {
                        if(prop != null) {
                            switch(prop.Name) {
                                case "OutputPath":
                                    // Only OutputPath values from groups whose Condition mentions
                                    // Release are kept, and the last such group wins.
                                    if(group.Condition.Contains("Release"))
                                        directoryName = prop.Value;
                                    break;
                                case "AssemblyName":
                                    // The first AssemblyName and the first OutputType win. For
                                    // AssemblyName "Foo" with OutputType Library the result is
                                    // "Foo.dll"; any other OutputType gives "Foo.exe". If either
                                    // is missing, its part is empty.
                                    if(fileName == string.Empty)
                                        fileName = prop.Value;
                                    break;
                                case "RootNamespace":
                                    // Each RootNamespace overwrites the one before, so the last
                                    // one found wins, as with Language below.
                                    settings.NameSpace = prop.Value;
                                    break;
                                case "OutputType":
                                    if(extension == string.Empty) {
                                        if(prop.Value == "Library")
                                            extension = ".dll";
                                        else
                                            extension = ".exe";
                                    }
                                    break;
                                case "Language":
                                    // Any Language other than exactly "C#" is treated as Visual
                                    // Basic.
                                    if(prop.Value == "C#")
                                        settings.OutputType = ResourceGeneratorOutputType.CSharp;
                                    else
                                        settings.OutputType = ResourceGeneratorOutputType.VisualBasic;
                                    break;
                            }
                        }
                    }
                }
            }
            // Always assigned, even when empty. A project without AssemblyName but with OutputType
            // Library ends up with just ".dll".
            settings.FileName = fileName + extension;
            return directoryName;
        }

        #endregion //Private MainForm Import Methods

        #region Private Methods

        /// <summary>
        /// The column's Name is the EnglishName, which is the key for every cell lookup in this
        /// class. Its Tag keeps the CultureInfo for translation and generation.
        /// </summary>
        private void AddLanguage(CultureInfo info) {
            if(!dataGrid.Columns.Contains(info.EnglishName)) {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = info.EnglishName;
                column.Tag = info;
                column.Width = 230;
                // Inserting at Count - 1 keeps the Comments column last. With only Name and
                // Comments present, the first language lands at index 1, between them. A second
                // culture with the same EnglishName is ignored.
                dataGrid.Columns.Insert(dataGrid.Columns.Count - 1, column);
            }
        }

        private bool CheckAppID() {
            // The prompt appears only when no ID is stored. The result re-reads the setting, so
            // the method returns true only if an ID exists afterwards.
            if(string.IsNullOrEmpty(Settings.Default.AppID)) {
                using(AppIdForm sd = new AppIdForm()) {
                    if(sd.ShowDialog(this) == DialogResult.OK) {
                        // The translator is given a new ID only when the dialog returns OK.
                        translator.SetApplicationID(Settings.Default.AppID);
                    }
                    sd.Close();
                }
            }
            return !string.IsNullOrEmpty(Settings.Default.AppID);
        }

        private void PopulateComboBoxes() {
            // Rebuild the translate and default language comboboxes from the language columns.
            cboTranslate.Items.Clear();
            cboDefaultLanguage.Items.Clear();
            foreach(DataGridViewTextBoxColumn column in dataGrid.Columns) {
                if(!column.Name.Equals(colName.Name) && !column.Name.Equals(colComments.Name)) {
                    // The same CultureInfo objects go into both combos. cboTranslate's selection
                    // is the source language for Translate.
                    cboTranslate.Items.Add(column.Tag);
                    cboDefaultLanguage.Items.Add(column.Tag);
                }
            }
            if(cboTranslate.Items.Count > 0) {
                cboTranslate.SelectedIndex = 0; // First item is the original language, so it is default.
            }
            if(cboDefaultLanguage.Items.Count > 0) {
                // Setting the index fires cboDefaultLanguage_SelectedIndexChanged, which saves the
                // choice. The stored default language stays selected while its column is in the
                // grid; otherwise the first item, the original language, becomes the default.
                cboDefaultLanguage.SelectedIndex = Math.Max(0, cboDefaultLanguage.FindStringExact(Settings.Default.Language));
            }
        }

        #endregion //Private Methods

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: tlpMain stacks the tool strip; a split with the settings panel on the
        /// left and the grid on the right; a row with Import, Auto Import, the row and language
        /// buttons and the progress bar; and a row with Options, Generate and the translate panel.
        /// The grid starts with only Name and Comments, so language columns are inserted between
        /// them. Every event handler in this class is wired here.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainControl));
            this.tlpMain = new TableLayoutPanel();
            this.grpTranslate = new CustomPanel();
            this.tlpTranslate = new TableLayoutPanel();
            this.btnTranslate = new Button();
            this.cboTranslate = new ComboBox();
            this.lblFrom = new Label();
            this.lblResults = new Label();
            this.picLogo = new PictureBox();
            this.btnRemoveRows = new Button();
            this.btnAddLanguage = new Button();
            this.btnOptions = new Button();
            this.btnImport = new Button();
            this.btnGenerate = new Button();
            this.btnRemoveLanguage = new Button();
            this.chkAuto = new CheckBox();
            this.splitMain = new SplitContainer();
            this.splitProperties = new SplitContainer();
            this.tlpProperties = new TableLayoutPanel();
            this.lblPropertyName = new Label();
            this.lblPropertyDescription = new Label();
            this.prpSettings = new PropertyGrid();
            this.cboDefaultLanguage = new ComboBox();
            this.dataGrid = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colComments = new DataGridViewTextBoxColumn();
            this.toolStripMain = new ToolStrip();
            this.btnHideProperties = new ToolStripButton();
            this.cboUserInteface = new ToolStripComboBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnVisualStudio = new ToolStripButton();
            this.prgTranslate = new ProgressBar();
            this.tlpMain.SuspendLayout();
            this.grpTranslate.SuspendLayout();
            this.tlpTranslate.SuspendLayout();
            ((ISupportInitialize)(this.picLogo)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitProperties.Panel1.SuspendLayout();
            this.splitProperties.Panel2.SuspendLayout();
            this.splitProperties.SuspendLayout();
            this.tlpProperties.SuspendLayout();
            ((ISupportInitialize)(this.dataGrid)).BeginInit();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 7;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new ColumnStyle());
            this.tlpMain.Controls.Add(this.grpTranslate, 3, 3);
            this.tlpMain.Controls.Add(this.btnRemoveRows, 3, 2);
            this.tlpMain.Controls.Add(this.btnAddLanguage, 4, 2);
            this.tlpMain.Controls.Add(this.btnOptions, 0, 3);
            this.tlpMain.Controls.Add(this.btnImport, 0, 2);
            this.tlpMain.Controls.Add(this.btnGenerate, 1, 3);
            this.tlpMain.Controls.Add(this.btnRemoveLanguage, 5, 2);
            this.tlpMain.Controls.Add(this.chkAuto, 1, 2);
            this.tlpMain.Controls.Add(this.splitMain, 0, 1);
            this.tlpMain.Controls.Add(this.toolStripMain, 0, 0);
            this.tlpMain.Controls.Add(this.prgTranslate, 6, 2);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new Padding(10, 0, 10, 10);
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.Size = new Size(700, 525);
            this.tlpMain.TabIndex = 3;
            // 
            // grpTranslate
            // 
            this.tlpMain.SetColumnSpan(this.grpTranslate, 4);
            this.grpTranslate.Controls.Add(this.tlpTranslate);
            this.grpTranslate.Dock = DockStyle.Fill;
            this.grpTranslate.Location = new Point(245, 473);
            this.grpTranslate.Name = "grpTranslate";
            this.grpTranslate.Size = new Size(442, 39);
            this.grpTranslate.TabIndex = 11;
            // 
            // tlpTranslate
            // 
            this.tlpTranslate.BackColor = Color.Transparent;
            this.tlpTranslate.ColumnCount = 5;
            this.tlpTranslate.ColumnStyles.Add(new ColumnStyle());
            this.tlpTranslate.ColumnStyles.Add(new ColumnStyle());
            this.tlpTranslate.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpTranslate.ColumnStyles.Add(new ColumnStyle());
            this.tlpTranslate.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tlpTranslate.Controls.Add(this.btnTranslate, 0, 0);
            this.tlpTranslate.Controls.Add(this.cboTranslate, 2, 0);
            this.tlpTranslate.Controls.Add(this.lblFrom, 1, 0);
            this.tlpTranslate.Controls.Add(this.lblResults, 3, 0);
            this.tlpTranslate.Controls.Add(this.picLogo, 4, 0);
            this.tlpTranslate.Dock = DockStyle.Fill;
            this.tlpTranslate.Location = new Point(0, 0);
            this.tlpTranslate.Name = "tlpTranslate";
            this.tlpTranslate.Padding = new Padding(5);
            this.tlpTranslate.RowCount = 1;
            this.tlpTranslate.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpTranslate.Size = new Size(442, 39);
            this.tlpTranslate.TabIndex = 9;
            // 
            // btnTranslate
            // 
            this.btnTranslate.AutoSize = true;
            this.btnTranslate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnTranslate.Dock = DockStyle.Fill;
            this.btnTranslate.Location = new Point(8, 8);
            this.btnTranslate.Name = "btnTranslate";
            this.btnTranslate.Size = new Size(61, 23);
            this.btnTranslate.TabIndex = 6;
            this.btnTranslate.Text = "Translate";
            this.btnTranslate.UseVisualStyleBackColor = true;
            this.btnTranslate.Click += new EventHandler(this.btnTranslate_Click);
            // 
            // cboTranslate
            // 
            this.cboTranslate.Dock = DockStyle.Fill;
            this.cboTranslate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTranslate.FormattingEnabled = true;
            this.cboTranslate.Location = new Point(108, 8);
            this.cboTranslate.Name = "cboTranslate";
            this.cboTranslate.Size = new Size(189, 21);
            this.cboTranslate.TabIndex = 7;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.BackColor = Color.Transparent;
            this.lblFrom.Dock = DockStyle.Fill;
            this.lblFrom.Location = new Point(75, 5);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new Size(27, 29);
            this.lblFrom.TabIndex = 8;
            this.lblFrom.Text = "from";
            this.lblFrom.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblResults
            // 
            this.lblResults.AutoSize = true;
            this.lblResults.Dock = DockStyle.Fill;
            this.lblResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblResults.Location = new Point(303, 5);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new Size(51, 29);
            this.lblResults.TabIndex = 9;
            this.lblResults.Text = "results by";
            this.lblResults.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // picLogo
            // 
            this.picLogo.Cursor = Cursors.Hand;
            this.picLogo.Dock = DockStyle.Fill;
            this.picLogo.Image = Resources.Logo_63x23_Dark;
            this.picLogo.Location = new Point(360, 8);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(74, 23);
            this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 10;
            this.picLogo.TabStop = false;
            this.picLogo.Click += new EventHandler(this.picLogo_Click);
            // 
            // btnRemoveRows
            // 
            this.btnRemoveRows.AutoSize = true;
            this.btnRemoveRows.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnRemoveRows.Dock = DockStyle.Fill;
            this.btnRemoveRows.Location = new Point(245, 444);
            this.btnRemoveRows.Name = "btnRemoveRows";
            this.btnRemoveRows.Size = new Size(93, 23);
            this.btnRemoveRows.TabIndex = 2;
            this.btnRemoveRows.Text = "Remove Row(s)";
            this.btnRemoveRows.UseVisualStyleBackColor = true;
            this.btnRemoveRows.Click += new EventHandler(this.btnRemoveRows_Click);
            // 
            // btnAddLanguage
            // 
            this.btnAddLanguage.AutoSize = true;
            this.btnAddLanguage.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnAddLanguage.Dock = DockStyle.Fill;
            this.btnAddLanguage.Location = new Point(344, 444);
            this.btnAddLanguage.Name = "btnAddLanguage";
            this.btnAddLanguage.Size = new Size(87, 23);
            this.btnAddLanguage.TabIndex = 0;
            this.btnAddLanguage.Text = "Add Language";
            this.btnAddLanguage.UseVisualStyleBackColor = true;
            this.btnAddLanguage.Click += new EventHandler(this.btnAddLanguage_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.AutoSize = true;
            this.btnOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnOptions.Dock = DockStyle.Top;
            this.btnOptions.Location = new Point(13, 473);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new Size(53, 23);
            this.btnOptions.TabIndex = 5;
            this.btnOptions.Text = "Options";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new EventHandler(this.btnOptions_Click);
            // 
            // btnImport
            // 
            this.btnImport.AutoSize = true;
            this.btnImport.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnImport.Dock = DockStyle.Fill;
            this.btnImport.Location = new Point(13, 444);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(53, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.AutoSize = true;
            this.btnGenerate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnGenerate.Dock = DockStyle.Top;
            this.btnGenerate.Location = new Point(72, 473);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new Size(80, 23);
            this.btnGenerate.TabIndex = 4;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new EventHandler(this.btnGenerate_Click);
            // 
            // btnRemoveLanguage
            // 
            this.btnRemoveLanguage.AutoSize = true;
            this.btnRemoveLanguage.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnRemoveLanguage.Dock = DockStyle.Fill;
            this.btnRemoveLanguage.Location = new Point(437, 444);
            this.btnRemoveLanguage.Name = "btnRemoveLanguage";
            this.btnRemoveLanguage.Size = new Size(108, 23);
            this.btnRemoveLanguage.TabIndex = 1;
            this.btnRemoveLanguage.Text = "Remove Language";
            this.btnRemoveLanguage.UseVisualStyleBackColor = true;
            this.btnRemoveLanguage.Click += new EventHandler(this.btnRemoveLanguage_Click);
            // 
            // chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.Dock = DockStyle.Fill;
            this.chkAuto.Location = new Point(72, 444);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new Size(80, 23);
            this.chkAuto.TabIndex = 13;
            this.chkAuto.Text = "Auto Import";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new EventHandler(this.chkAuto_CheckedChanged);
            // 
            // splitMain
            // 
            this.tlpMain.SetColumnSpan(this.splitMain, 7);
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Location = new Point(13, 29);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.splitProperties);
            this.splitMain.Panel1.Controls.Add(this.cboDefaultLanguage);
            this.splitMain.Panel1.Padding = new Padding(0, 5, 0, 5);
            this.splitMain.Panel2.Controls.Add(this.dataGrid);
            this.splitMain.Panel2.Padding = new Padding(5);
            this.splitMain.Size = new Size(674, 409);
            this.splitMain.SplitterDistance = 224;
            this.splitMain.TabIndex = 16;
            // 
            // splitProperties
            // 
            this.splitProperties.Dock = DockStyle.Fill;
            this.splitProperties.Location = new Point(0, 5);
            this.splitProperties.Name = "splitProperties";
            this.splitProperties.Orientation = Orientation.Horizontal;
            this.splitProperties.Panel1.Controls.Add(this.tlpProperties);
            this.splitProperties.Panel2.Controls.Add(this.prpSettings);
            this.splitProperties.Size = new Size(224, 378);
            this.splitProperties.SplitterDistance = 53;
            this.splitProperties.TabIndex = 19;
            // 
            // tlpProperties
            // 
            this.tlpProperties.ColumnCount = 1;
            this.tlpProperties.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpProperties.Controls.Add(this.lblPropertyName, 0, 0);
            this.tlpProperties.Controls.Add(this.lblPropertyDescription, 0, 1);
            this.tlpProperties.Dock = DockStyle.Fill;
            this.tlpProperties.Location = new Point(0, 0);
            this.tlpProperties.Name = "tlpProperties";
            this.tlpProperties.RowCount = 2;
            this.tlpProperties.RowStyles.Add(new RowStyle(SizeType.Percent, 28.76712F));
            this.tlpProperties.RowStyles.Add(new RowStyle(SizeType.Percent, 71.23288F));
            this.tlpProperties.Size = new Size(224, 53);
            this.tlpProperties.TabIndex = 0;
            // 
            // lblPropertyName
            // 
            this.lblPropertyName.AutoSize = true;
            this.lblPropertyName.Dock = DockStyle.Fill;
            this.lblPropertyName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPropertyName.Location = new Point(3, 0);
            this.lblPropertyName.Name = "lblPropertyName";
            this.lblPropertyName.Size = new Size(218, 15);
            this.lblPropertyName.TabIndex = 0;
            this.lblPropertyName.Text = "label1";
            // 
            // lblPropertyDescription
            // 
            this.lblPropertyDescription.AutoSize = true;
            this.lblPropertyDescription.Dock = DockStyle.Fill;
            this.lblPropertyDescription.Location = new Point(3, 15);
            this.lblPropertyDescription.Name = "lblPropertyDescription";
            this.lblPropertyDescription.Padding = new Padding(3);
            this.lblPropertyDescription.Size = new Size(218, 38);
            this.lblPropertyDescription.TabIndex = 1;
            this.lblPropertyDescription.Text = "label1";
            // 
            // prpSettings
            // 
            this.prpSettings.Dock = DockStyle.Fill;
            this.prpSettings.Location = new Point(0, 0);
            this.prpSettings.Margin = new Padding(0);
            this.prpSettings.Name = "prpSettings";
            this.prpSettings.Size = new Size(224, 321);
            this.prpSettings.TabIndex = 17;
            this.prpSettings.ToolbarVisible = false;
            this.prpSettings.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(this.prpSettings_SelectedGridItemChanged);
            this.prpSettings.PropertyValueChanged += new PropertyValueChangedEventHandler(this.prpSettings_PropertyValueChanged);
            // 
            // cboDefaultLanguage
            // 
            this.cboDefaultLanguage.Dock = DockStyle.Bottom;
            this.cboDefaultLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDefaultLanguage.FormattingEnabled = true;
            this.cboDefaultLanguage.Location = new Point(0, 383);
            this.cboDefaultLanguage.Name = "cboDefaultLanguage";
            this.cboDefaultLanguage.Size = new Size(224, 21);
            this.cboDefaultLanguage.TabIndex = 18;
            this.cboDefaultLanguage.SelectedIndexChanged += new EventHandler(this.cboDefaultLanguage_SelectedIndexChanged);
            // 
            // dataGrid
            // 
            this.dataGrid.BackgroundColor = SystemColors.Window;
            this.dataGrid.BorderStyle = BorderStyle.Fixed3D;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] {
                this.colName,
                this.colComments});
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.Location = new Point(5, 5);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new Size(436, 399);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellValueChanged += new DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.Width = 195;
            // 
            // colComments
            // 
            this.colComments.HeaderText = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.Width = 280;
            // 
            // toolStripMain
            // 
            this.tlpMain.SetColumnSpan(this.toolStripMain, 7);
            this.toolStripMain.Items.AddRange(new ToolStripItem[] {
                this.btnHideProperties,
                this.cboUserInteface,
                this.toolStripSeparator1,
                this.btnVisualStudio});
            this.toolStripMain.Location = new Point(10, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new Padding(0, 3, 0, 0);
            this.toolStripMain.RenderMode = ToolStripRenderMode.Professional;
            this.toolStripMain.Size = new Size(680, 26);
            this.toolStripMain.TabIndex = 18;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // btnHideProperties
            // 
            this.btnHideProperties.Checked = true;
            this.btnHideProperties.CheckOnClick = true;
            this.btnHideProperties.CheckState = CheckState.Checked;
            this.btnHideProperties.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnHideProperties.Image = ((Image)(resources.GetObject("btnHideProperties.Image")));
            this.btnHideProperties.ImageTransparentColor = Color.Magenta;
            this.btnHideProperties.Name = "btnHideProperties";
            this.btnHideProperties.Size = new Size(23, 20);
            this.btnHideProperties.CheckedChanged += new EventHandler(this.btnHideProperties_CheckedChanged);
            // 
            // cboUserInteface
            // 
            this.cboUserInteface.Alignment = ToolStripItemAlignment.Right;
            this.cboUserInteface.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUserInteface.FlatStyle = FlatStyle.Standard;
            this.cboUserInteface.Name = "cboUserInteface";
            this.cboUserInteface.Size = new Size(121, 23);
            this.cboUserInteface.SelectedIndexChanged += new EventHandler(this.cboUserInteface_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 23);
            this.toolStripSeparator1.Visible = false;
            // 
            // btnVisualStudio
            // 
            this.btnVisualStudio.CheckOnClick = true;
            this.btnVisualStudio.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnVisualStudio.Image = ((Image)(resources.GetObject("btnVisualStudio.Image")));
            this.btnVisualStudio.ImageTransparentColor = Color.Magenta;
            this.btnVisualStudio.Name = "btnVisualStudio";
            this.btnVisualStudio.Size = new Size(23, 20);
            this.btnVisualStudio.Visible = false;
            this.btnVisualStudio.CheckedChanged += new EventHandler(this.btnVisualStudio_CheckedChanged);
            // 
            // prgTranslate
            // 
            this.prgTranslate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.prgTranslate.Location = new Point(579, 444);
            this.prgTranslate.Name = "prgTranslate";
            this.prgTranslate.Size = new Size(108, 16);
            this.prgTranslate.TabIndex = 19;
            this.prgTranslate.Visible = false;
            // 
            // MainControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.tlpMain);
            this.DoubleBuffered = true;
            this.Name = "MainControl";
            this.Size = new Size(700, 525);
            this.Load += new EventHandler(this.MainControl_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.grpTranslate.ResumeLayout(false);
            this.tlpTranslate.ResumeLayout(false);
            this.tlpTranslate.PerformLayout();
            ((ISupportInitialize)(this.picLogo)).EndInit();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitProperties.Panel1.ResumeLayout(false);
            this.splitProperties.Panel2.ResumeLayout(false);
            this.splitProperties.ResumeLayout(false);
            this.tlpProperties.ResumeLayout(false);
            this.tlpProperties.PerformLayout();
            ((ISupportInitialize)(this.dataGrid)).EndInit();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion //Component Designer generated code
    }
}
