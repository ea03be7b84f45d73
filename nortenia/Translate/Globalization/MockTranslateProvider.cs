/*
 * Provides translation with no store behind it. Get returns the requested key when
 * DebugTranslation is ReturnKeyAndTrace and returns DefaultValue in every other case. Set and
 * Close do nothing.
 */
namespace nortenia.Translate.Globalization
{
    using nortenia.Translate;

    public class MockTranslateProvider : TranslationProvider
    {
        public override string Get(ContextTranslation context)
        {
            // With key "title" and ReturnKeyAndTrace, the result is "title" for any context or
            // culture.
            if (base.DebugTranslation == nortenia.Configuration.Globalization.EnumDebugTranslation.ReturnKeyAndTrace)
            {
                return context.Key;
            }
            return base.DefaultValue;
        }

        public override void Set(ContextTranslation context, string value)
        {
        }

        public override void Close(bool save)
        {
        }
    }
}
