/*
 * The abstract base for translation providers: subclasses supply Get(ContextTranslation),
 * Set(ContextTranslation, string) and Close, and the base class turns every string-and-culture
 * overload into a ContextTranslation by cloning DefaultContext. Initialize reads Context, Cache,
 * DebugTranslation and DefaultValue from configuration; StrategyDebug decides what a missing key
 * yields; Replace fills named placeholders from an object's properties. DefaultContext must be
 * set, by a subclass constructor or by Initialize, before any string overload is called, because
 * each of them dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Diagnostics;
using System.Reflection;
using nortenia.Configuration.Globalization;
using nortenia.Exceptions;
using nortenia.Cast;

namespace nortenia.Translate.Globalization
{
    /// <summary>
    /// Base class for all translation provider
    /// </summary>
    public abstract class TranslationProvider : ITranslationProvider
    {
       public const string MissingTranslation = "[[Missing]]";

        #region Variables local

        private ContextTranslation _context;
        private EnumCacheTranslation _cache;
        private EnumDebugTranslation _debugTranslation;
        private string _defaultValue;

        /// <summary>
        /// A composite format string: formatting it with "Count" gives "{Count}", since the doubled
        /// braces are escapes.
        /// </summary>
        private string _PatternSearch = "{{{0}}}";

        #endregion

        protected TranslationProvider()
        {
            
        }

        /// <summary>
        /// Get the translation for a context and key
        /// </summary>
        /// <param name="context">contains contexte and key</param>
        public abstract string Get(ContextTranslation context);

        /// <summary>
        /// Set the translatation for a context and key
        /// </summary>
        public abstract void Set(ContextTranslation context,string value);

        /// <summary>
        /// release the ressources for implementation
        /// </summary>
        /// <remarks>only some provider can save</remarks>
        public abstract void Close(bool save);

        /// <summary>
        /// Subclasses call this from their Get when a lookup fails; the result is returned in place
        /// of a translation.
        /// </summary>
        protected virtual string StrategyDebug(ContextTranslation context,Exception ex)
        {
            switch (DebugTranslation)
            {
                case EnumDebugTranslation.ReplaceDefaultValueAndTrace:
                    // Debug.WriteLine only writes in builds that define DEBUG; otherwise this case
                    // just returns the default value.
                    Debug.WriteLine(string.Format(CultureInfo.CurrentCulture, "Missing configuration for context = {0} key = {1}", context.Context, context.Key));
                    // DefaultValue is null if Initialize never ran, and string.Empty if the
                    // configuration left it empty.
                    return DefaultValue;

                case EnumDebugTranslation.ReturnKeyAndTrace:
                    Debug.WriteLine(string.Format(CultureInfo.CurrentCulture, "Missing configuration for context = {0} key = {1}", context.Context, context.Key));
                    return context.Key;

                case EnumDebugTranslation.ThrowException:
                    // ThrowException and any value outside the enum's named cases both throw.
                    default:
                    throw new MissingTranslationException(context.Context, context.Key, ex);
            }
        }

        public string Get(string keyString)
        {
            // The thread's current culture is read at call time and replaces the culture stored in
            // DefaultContext.
            return Get(DefaultContext.Clone(keyString, System.Threading.Thread.CurrentThread.CurrentCulture));
        }

        public string Get(string context, string keyString)
        {
            // Context comes first in this signature, but Clone takes the key first; the arguments
            // are swapped accordingly.
            return Get(DefaultContext.Clone(keyString, context, System.Threading.Thread.CurrentThread.CurrentCulture));
        }

        public string Get(string keyString,CultureInfo culture)
        {
            return Get(DefaultContext.Clone(keyString,culture));
        }


        public string Get(string context, string keyString, CultureInfo culture)
        {
            return Get(DefaultContext.Clone(keyString,context, culture));
        }

        public string Get(ContextTranslation context,object parameters)
        {
            // Replace runs on whatever Get returns, so a default value or key returned by
            // StrategyDebug is formatted too.
            return Replace(Get(context), context.Culture, parameters);
        }

        public string Get(string keyString,object parameters)
        {
            // The key and current culture are set on a clone, then the formatting overload does
            // the lookup and substitution.
            return Get(DefaultContext.Clone(keyString, System.Threading.Thread.CurrentThread.CurrentCulture),parameters);
        }

        public string Get(string keyString, CultureInfo culture, object parameters)
        {
            return Get(DefaultContext.Clone(keyString, culture), parameters);
        }

        public string Get(string context, string keyString, CultureInfo culture, object parameters)
        {
            return Get(DefaultContext.Clone(keyString,context, culture), parameters);
        }

        public string Get(string context, string keyString, object parameters)
        {
            return Get(DefaultContext.Clone(keyString, context, System.Threading.Thread.CurrentThread.CurrentCulture), parameters);
        }

        public void Set(string keyString, string value)
        {
            Set(DefaultContext.Clone(keyString, System.Threading.Thread.CurrentThread.CurrentCulture), value);
        }

        public void Set(string keyString, CultureInfo culture, string value)
        {
            Set(DefaultContext.Clone(keyString, culture), value);
        }

        public void Set(string context, string keyString, CultureInfo culture, string value)
        {
            // This overload builds a new ContextTranslation instead of cloning DefaultContext, so
            // subclass properties on DefaultContext are not carried over.
            Set(new ContextTranslation { Context = context, Key = keyString, Culture = culture }, value);
        }

        #region ITranslationProvider Members

        public ContextTranslation DefaultContext
        {
            get { return _context; }
            set { _context = value; }
        }

        public virtual void Initialize(NameValueCollection config)
        {
            // A non-empty Context replaces DefaultContext with a new instance whose culture is the
            // thread culture at this moment; a missing or empty one keeps the default from the
            // constructor.
            string context = config["Context"];
            if (!string.IsNullOrEmpty(context))
            {
                DefaultContext = new ContextTranslation {Context = context};
            }
            string cache = config["Cache"];
            if (!string.IsNullOrEmpty(cache))
                Cache = new CastEnumString<EnumCacheTranslation>().To(cache);

            
            string debug= config["DebugTranslation"];
            if (!string.IsNullOrEmpty(debug))
                DebugTranslation = new CastEnumString<EnumDebugTranslation>().To(debug);

            
            // DefaultValue is always assigned here; a missing or empty entry gives string.Empty,
            // so ReplaceDefaultValueAndTrace then returns "".
            string value = config["DefaultValue"];
            if (!string.IsNullOrEmpty(value))
                DefaultValue = value;
            else
                DefaultValue = string.Empty;
         }

        #endregion

        public String PatternSearch
        {
            get { return _PatternSearch; }
            set { _PatternSearch = value; }
        }

        #region Protected

        /// <summary>
        /// Each public property of parameters gets the next index, its placeholder is turned into
        /// that index, and string.Format fills them in with the given culture. For "You have
        /// {Count} {Item}" and new { Count = 3, Item = "books" }, the text becomes "You have {0}
        /// {1}" and then "You have 3 books". The indices follow the order of values, so property
        /// order does not matter. A null parameters throws, and any other unescaped brace in the
        /// text makes string.Format throw FormatException.
        /// </summary>
        protected string Replace(string txt,CultureInfo culture,object parameters)
        {
            List<Object> values = new List<object>();
    
            foreach (PropertyInfo prop in parameters.GetType().GetProperties())
            {
                // With the default PatternSearch, the property Count gives the placeholder
                // "{Count}".
                string placeholder = string.Format(_PatternSearch, prop.Name);
                values.Add(prop.GetValue(parameters, null));
                txt = txt.Replace(placeholder, "{" + (values.Count - 1).ToString() + "}");
            }

            txt = string.Format(culture, txt, values.ToArray());
            return txt;
        }

        #endregion

        #region Properties

        public EnumCacheTranslation Cache
        {
            get { return _cache; }
            set { _cache = value; }
        }

        public EnumDebugTranslation DebugTranslation
        {
            get { return _debugTranslation; }
            set { _debugTranslation = value; }
        }

        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        #endregion
    }
}
