using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Languages.Properties;
using Xunit;

namespace Languages.Tests {
    // Forms measure text through libgdiplus, which Mono does not guard across threads, so the
    // classes that make forms share one collection and never run at the same time.
    [Collection("Forms")]
    public class MainControlTests {
        internal static object Call(MainControl control, string method, params object[] arguments) {
            return typeof(MainControl).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, arguments);
        }

        internal static object Field(MainControl control, string field) {
            return typeof(MainControl).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        [Fact]
        public void RepopulatingKeepsTheStoredDefaultLanguage() {
            Settings.Default.Language = "fr";
            using(MainControl control = new MainControl()) {
                Call(control, "AddLanguage", new CultureInfo("en"));
                Call(control, "AddLanguage", new CultureInfo("fr"));
                Call(control, "PopulateComboBoxes");
                Assert.Equal("fr", Settings.Default.Language);
                Assert.Equal("fr", ((ComboBox)Field(control, "cboDefaultLanguage")).Text);
            }
        }
    }
}
