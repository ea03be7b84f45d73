using nortenia.Configuration.Globalization;
using nortenia.Translate.Globalization;
using Xunit;

namespace nortenia.Tests
{
    // The provider, DefaultValue and modes come from the nortenia.translate section of App.config.
    public class TranslationTests
    {
        [Fact]
        public void ServiceGetsKeyOrDefaultAsTheModeSaysAndFillsPlaceholders()
        {
            var service = new TranslationService { DefaultContext = new ContextTranslation() };
            Assert.Equal("hello", service.Get("hello"));
            Assert.Equal("Hi Ann, 3", service.Get("Hi {Name}, {Age}", new { Name = "Ann", Age = 3 }));

            var provider = Translation.Provider<MockTranslateProvider>();
            provider.DebugTranslation = EnumDebugTranslation.ReplaceDefaultValueAndTrace;
            service = new TranslationService(provider) { DefaultContext = new ContextTranslation() };
            Assert.Equal("(none)", service.Get("hello"));
        }
    }
}
