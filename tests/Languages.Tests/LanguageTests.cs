using System.Collections.Generic;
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
                Assert.Equal(language.Culture.NativeName, language.ToString());
            }
            Assert.Contains(languages, l => l.Culture.Name == "ru" && l.AddLanguageButton == "Добавить >>");
        }

        [Fact]
        public void SettingTextsComeFromTheUILanguage() {
            GeneratorSetting setting = GeneratorSetting.Get("NameSpace");
            Assert.Equal(Current.Language.NameSpacePropertyName, setting.Name);
            Assert.Equal(Current.Language.NameSpacePropertyDescription, setting.Description);
            Assert.Equal("Misc", GeneratorSetting.Get("Misc").Name);
        }

        [Fact]
        public void ImportSuggestsTheCultureNamedInTheFileName() {
            using(SelectionForm form = new SelectionForm(SelectionMode.Select, "Sample.fr"))
                Assert.Equal("fr", form.SelectedLanguage.Name);
        }
    }
}
