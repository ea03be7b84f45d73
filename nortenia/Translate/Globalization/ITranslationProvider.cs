/*
 * Defines a translation source that is configured through Initialize and released through Close.
 * It looks up text by key, optionally narrowed by context and culture and optionally given
 * parameters, and it stores values through Set. The overloads differ only in which of these pieces
 * the caller supplies.
 */
using System.Web;

namespace nortenia.Translate.Globalization
{
    public interface ITranslationProvider
    {
        void Initialize(System.Collections.Specialized.NameValueCollection config);
        void Close(bool save);
        string Get(string keyString);
        string Get(string keyString, System.Globalization.CultureInfo culture);
        string Get(string context, string keyString, System.Globalization.CultureInfo culture);
        string Get(string context, string keyString);
        /// <summary>
        /// This overload takes key, context and culture together in one ContextTranslation, and it
        /// is the Get that the providers in this code override.
        /// </summary>
        string Get(ContextTranslation context);
        string Get(ContextTranslation context, object parameters);
        string Get(string keyString, object parameters);
        string Get(string keyString, System.Globalization.CultureInfo culture, object parameters);
        string Get(string context, string keyString, System.Globalization.CultureInfo culture, object parameters);
        string Get(string context, string keyString, object parameters);
        void Set(string context, string keyString, System.Globalization.CultureInfo culture, string value);
        void Set(string keyString, string value);
        void Set(string keyString, System.Globalization.CultureInfo culture, string value);
        /// <summary>
        /// This overload is the Set that the providers in this code override.
        /// </summary>
        void Set(ContextTranslation context, string value);
        ContextTranslation DefaultContext { get; set; }
        string PatternSearch { get; set; }
    }
}
