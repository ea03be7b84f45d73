/*
 * Checks the UI language layer. Current lists twelve languages with English as the current one,
 * and each language reads its texts in its own culture. Generator setting names and descriptions
 * come from the current language, the close prompt is worded in the chosen language, and the
 * import form suggests a culture from a file name only when automatic prompting is on. Being in
 * the Forms collection keeps these tests from running beside the other form-making tests.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Languages.Properties;
using Xunit;

namespace Languages.Tests {
    [Collection("Forms")]
    public class LanguageTests {
        [Fact]
        public void ListsTheUILanguagesEachWithItsTexts() {
            List<ILanguage> languages = Current.GetLanguages();
            Assert.Equal(12, languages.Count);
            Assert.Equal("en", Current.Language.Culture.Name);
            foreach(ILanguage language in languages) {
                Assert.False(string.IsNullOrEmpty(language.GenerateButton), language.Culture.Name);
                // A language's ToString is expected to be its culture's native name.
                Assert.Equal(language.Culture.NativeName, language.ToString());
            }
            // Spot-checks one non-English text, so a mix-up between resource files would fail
            // here.
            Assert.Contains(languages, l => l.Culture.Name == "ru" && l.AddLanguageButton == "Добавить >>");
        }

        /// <summary>
        /// Records the culture of the last lookup and returns the key itself, so a test sees both
        /// which string and which culture were requested.
        /// </summary>
        class RecordingManager : ResourceManager {
            public CultureInfo Culture;

            public override string GetString(string name, CultureInfo culture) {
                Culture = culture;
                return name;
            }
        }

        [Fact]
        public void ANewLanguageLooksUpItsTextsInItsOwnCulture() {
            foreach(ILanguage language in Current.GetLanguages()) {
                RecordingManager manager = new RecordingManager();
                // Replaces each language's private resourceMan field so its property reads go to
                // the recorder. AddLanguageButton then returns its own name.
                language.GetType().GetField("resourceMan", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(language, manager);
                Assert.Equal("AddLanguageButton", language.AddLanguageButton);
                Assert.Same(language.Culture, manager.Culture);
            }
        }

        [Fact]
        public void SettingTextsComeFromTheUILanguage() {
            GeneratorSetting setting = GeneratorSetting.Get("NameSpace");
            Assert.Equal(Current.Language.NameSpacePropertyName, setting.Name);
            Assert.Equal(Current.Language.NameSpacePropertyDescription, setting.Description);
            // A key with no text of its own is expected to come back unchanged as its name.
            Assert.Equal("Misc", GeneratorSetting.Get("Misc").Name);
        }

        /// <summary>
        /// Replaces the message box with a recorder that answers No. OnClose then runs without any
        /// UI, and its prompt text can be inspected.
        /// </summary>
        internal class PromptedControl : MainControl {
            public string Message;

            protected override DialogResult ShowMessage(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon) {
                Message = message;
                return DialogResult.No;
            }
        }

        [Fact]
        public void TheClosePromptCountsTheFilesToGenerate() {
            ILanguage english = Current.Language;
            // Switches the UI to Spanish. The finally block restores English because
            // Current.Language is shared by every test.
            Current.Language = Current.GetLanguages().Find(l => l.Culture.Name == "es");
            try {
                using(PromptedControl control = new PromptedControl()) {
                    MainControlTests.Call(control, "AddLanguage", new CultureInfo("en"));
                    MainControlTests.Call(control, "AddLanguage", new CultureInfo("fr"));
                    // Sets the private flag that makes closing ask whether to generate, as if the
                    // user had made changes.
                    typeof(MainControl).GetField("shouldGenerate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, true);
                    control.OnClose(new FormClosingEventArgs(CloseReason.UserClosing, false));
                    // Two added languages mean two files, in the Spanish wording.
                    Assert.Equal("Generar 2 archivos...", control.Message);
                }
            }
            finally {
                Current.Language = english;
            }
        }

        [Fact]
        public void ImportSuggestsTheCultureNamedInTheFileNameOnlyWhenAutomatic() {
            // Settings.Default is shared state. With the setting on, a file name ending in ".fr"
            // preselects French; with it off, nothing is preselected.
            Settings.Default.AutoPromptForImport = true;
            using(SelectionForm form = new SelectionForm(SelectionMode.Select, "Sample.fr"))
                Assert.Equal("fr", form.SelectedLanguage.Name);
            Settings.Default.AutoPromptForImport = false;
            using(SelectionForm form = new SelectionForm(SelectionMode.Select, "Sample.fr"))
                Assert.Null(form.SelectedLanguage);
        }
    }
}
