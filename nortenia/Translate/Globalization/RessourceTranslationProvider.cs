/*
 * A read-only translation provider that looks values up through ResourceExtensions.Trad. Get
 * normalizes the context and key names before the lookup and, when the lookup throws
 * MissingTranslationException, returns whatever the base StrategyDebug decides. Set throws
 * NotSupportedException and Close does nothing.
 */
using System;
using System.Text.RegularExpressions;
using nortenia.Helpers;
using nortenia.Exceptions;

namespace nortenia.Translate.Globalization
{
    public class RessourceTranslationProvider : TranslationProvider
    {
        /// <summary>
        /// Matches every character that is not a lowercase ASCII letter, digit or underscore; after
        /// ToLower, "Page-Title 2" becomes "pagetitle2", and accented letters are removed.
        /// </summary>
        Regex reg = new Regex("[^a-z0-9_]");

        public RessourceTranslationProvider()
        {
            // The default context is "Home"; Initialize replaces it when the configuration
            // supplies a Context value.
            DefaultContext = new ContextTranslation {Context = "Home"};
        }

        public override string Get(ContextTranslation context)
        {
            // A null Context or Key fails here with NullReferenceException, before any lookup.
            var contextName = reg.Replace(context.Context.ToLower(), "");
            var keyString = reg.Replace(context.Key.ToLower(), "");

            try
            {
                return ResourceExtensions.Trad(keyString, contextName, context.Culture);
            }
            catch (MissingTranslationException ex)
            {
                // The caught exception is passed on so the ThrowException strategy can wrap it as
                // the inner exception.
                return StrategyDebug(context, ex);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void Set(ContextTranslation context, string value)
        {
            throw new NotSupportedException();
        }

        public override void Close(bool save)
        {
        }


    }
}
