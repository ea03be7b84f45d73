/*
 * Drives MainControl through its private members by reflection. The tests check that the stored
 * default language survives repopulating the combo boxes, that importing a second resx keeps the
 * first file's comments, and that translating with the new row also selected fills only data rows
 * and leaves the layout enabled. Call and Field are shared with LanguageTests and look members up
 * by name, so renaming one breaks these tests at run time rather than at compile time. A fresh
 * temporary folder holds each test's resx files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Languages.Properties;
using Xunit;

namespace Languages.Tests {
    // Forms measure text through libgdiplus, which Mono does not guard across threads, so the
    // classes that make forms share one collection and never run at the same time.
    [Collection("Forms")]
    public class MainControlTests : IDisposable {
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public MainControlTests() {
            Directory.CreateDirectory(folder);
        }

        public void Dispose() {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// If no instance non-public method has this name, GetMethod returns null and Invoke fails.
        /// Arguments must match the parameters in count and type.
        /// </summary>
        internal static object Call(MainControl control, string method, params object[] arguments) {
            return typeof(MainControl).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, arguments);
        }

        internal static object Field(MainControl control, string field) {
            return typeof(MainControl).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        [Fact]
        public void RepopulatingKeepsTheStoredDefaultLanguage() {
            // Settings.Default is shared; French is stored as the default before the control reads
            // it.
            Settings.Default.Language = "fr";
            using(MainControl control = new MainControl()) {
                Call(control, "AddLanguage", new CultureInfo("en"));
                Call(control, "AddLanguage", new CultureInfo("fr"));
                // Repopulating must leave the stored choice at fr, both in settings and in the
                // combo box text.
                Call(control, "PopulateComboBoxes");
                Assert.Equal("fr", Settings.Default.Language);
                Assert.Equal("fr", ((ComboBox)Field(control, "cboDefaultLanguage")).Text);
            }
        }

        /// <summary>
        /// Writes a one-entry resx, Greeting with the given value and comment, and returns its path
        /// for ImportResX.
        /// </summary>
        string ResX(string file, string value, string comment) {
            string path = Path.Combine(folder, file);
            using(ResXResourceWriter writer = new ResXResourceWriter(path))
                writer.AddResource(new ResXDataNode("Greeting", value) { Comment = comment });
            return path;
        }

        [Fact]
        public void ImportingASecondFileKeepsTheComments() {
            CultureInfo en = new CultureInfo("en"), fr = new CultureInfo("fr");
            using(MainControl control = new MainControl()) {
                Call(control, "AddLanguage", en);
                Call(control, "ImportResX", ResX("Shop.resx", "Hello", "shown first"), en);
                Call(control, "AddLanguage", fr);
                // The French file carries no comment, so the English "shown first" must survive
                // this second import.
                Call(control, "ImportResX", ResX("Shop.fr.resx", "Bonjour", null), fr);
                DataGridViewRow row = ((DataGridView)Field(control, "dataGrid")).Rows[0];
                // Language columns are named by the culture's English name; comments sit in
                // colComments.
                Assert.Equal("Bonjour", row.Cells[fr.EnglishName].Value);
                Assert.Equal("shown first", row.Cells["colComments"].Value);
            }
        }

        [Fact]
        public void TranslatingRowsWithTheNewRowSelectedCountsOnlyTheDataRows() {
            // A non-empty AppID lets the translator start. English is the default language, whose
            // column the control adds when it loads.
            Settings.Default.AppID = "app-id";
            Settings.Default.Language = "en";
            CultureInfo en = new CultureInfo("en"), de = new CultureInfo("de");
            using(LanguageTests.PromptedControl control = new LanguageTests.PromptedControl()) {
                // Creating the control loads it: the translator and the default language's column.
                control.CreateControl();
                Call(control, "AddLanguage", de);
                Call(control, "PopulateComboBoxes");
                DataGridView grid = (DataGridView)Field(control, "dataGrid");
                int index = grid.Rows.Add();
                grid.Rows[index].Cells["colName"].Value = "Greeting";
                grid.Rows[index].Cells[en.EnglishName].Value = "Hello";
                grid.Rows[index].Selected = true;
                // Also selects the grid's empty new row, to check that it is not counted among the
                // rows to translate.
                grid.Rows[grid.NewRowIndex].Selected = true;
                // Two passes check that a second translation still works after the first has ended
                // and re-enabled tlpMain.
                for(int i = 0; i < 2; i++) {
                    grid.Rows[index].Cells[de.EnglishName].Value = null;
                    Call(control, "btnTranslate_Click", null, EventArgs.Empty);
                    // The shown LanguageServiceClient prefixes text with the target code, so
                    // "Hello" into German becomes "[de] Hello".
                    Assert.Equal("[de] Hello", grid.Rows[index].Cells[de.EnglishName].Value);
                    Assert.True(((Control)Field(control, "tlpMain")).Enabled);
                }
                // Neither pass raised a message.
                Assert.Null(control.Message);
            }
        }
    }
}
