/*
 * Wraps an ITranslationProvider and forwards every member to it unchanged, so callers can hold one
 * service object whether the provider comes from configuration or is passed in. The parameterless
 * constructor chains with null. A provider passed in is used as given; this class does not call
 * Initialize on it. State such as DefaultContext and PatternSearch lives in the wrapped provider,
 * so a change through the service is seen by anyone else holding the same provider.
 */
using System.Collections.Specialized;
using System.Globalization;
using nortenia.Translate.Globalization;

namespace nortenia.Translate.Globalization
{
    public class TranslationService: ITranslationProvider
    {
        /// <summary>
        /// Readonly: the wrapped provider is fixed for the service's lifetime.
        /// </summary>
        private readonly ITranslationProvider _provider;

        /// <summary>
        /// Each service built this way reads the configuration and gets its own new provider.
        /// </summary>
        public TranslationService():this(null)
        {
            
        }

		public TranslationService(ITranslationProvider provider)
        {
            // A null argument builds and initializes the provider from the "nortenia.translate"
            // configuration section.
            _provider = provider ?? Translation.Provider<ITranslationProvider>();
        }
        
        
        public ContextTranslation DefaultContext
        {
            get { return _provider.DefaultContext; }
            set { _provider.DefaultContext= value; }
        }

        /// <summary>
        /// Calling this after a configured construction runs Initialize a second time; keys present
        /// in config overwrite earlier values, and DefaultValue is reset even when absent.
        /// </summary>
        public void Initialize(NameValueCollection config)
        {
            _provider.Initialize(config);
        }

        public void Close(bool save)
        {
            // The service keeps forwarding after Close; whether the provider still works then
            // depends on its implementation.
            _provider.Close(save);
        }

        public string PatternSearch
        {
            get { return _provider.PatternSearch; }
            // The pattern is stored on the provider, so it changes placeholder handling for every
            // caller of that provider.
            set { _provider.PatternSearch = value; }
        }

        public string Get(string keyString)
        {
            return _provider.Get(keyString);
        }

        public string Get(string keyString, CultureInfo culture)
        {
            return _provider.Get(keyString, culture);
        }

        public string Get(string context, string keyString, CultureInfo culture)
        {
            return _provider.Get(context, keyString, culture);
        }

        public string Get(string context, string keyString)
        {
            // The argument order, context then key, is passed through unchanged.
            return _provider.Get(context, keyString);
        }

        public string Get(ContextTranslation context)
        {
            return _provider.Get(context);
        }

        public string Get(ContextTranslation context, object parameters)
        {
            // Placeholder substitution happens inside the provider, after its lookup.
            return _provider.Get(context, parameters);
        }

        public string Get(string keyString, object parameters)
        {
            return _provider.Get(keyString, parameters);
        }

        public string Get(string keyString, CultureInfo culture, object parameters)
        {
            return _provider.Get(keyString, culture, parameters);
        }

        public string Get(string context, string keyString, CultureInfo culture, object parameters)
        {
            return _provider.Get(context, keyString, culture, parameters);
        }

        public string Get(string context, string keyString, object parameters)
        {
            return _provider.Get(context, keyString, parameters);
        }

        public void Set(string context, string keyString, CultureInfo culture, string value)
        {
            // Whether this succeeds depends on the provider; the resource-based provider throws
            // NotSupportedException.
            _provider.Set(context, keyString, culture, value);
        }

        public void Set(string keyString, string value)
        {
            _provider.Set(keyString, value);
        }

        public void Set(string keyString, CultureInfo culture, string value)
        {
            _provider.Set(keyString, culture, value);
        }

        public void Set(ContextTranslation context, string value)
        {
            _provider.Set(context, value);
        }
    }
}
