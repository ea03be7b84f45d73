/*
 * Registry that maps each conversion direction to a delegate, keyed by the closed
 * IConverter<TSource, TTarget> type. Register stores both the forward and the reverse direction of
 * one converter. The Convert overloads look up the forward key for the requested type pair and
 * invoke its delegate. When no delegate is stored for a pair, they return default(TTarget) instead
 * of throwing.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace nortenia.Verbatim.CustomConverters
{
    public class Converters
    {
        /// <summary>
        /// Keys are Type objects such as typeof(IConverter&lt;int, string&gt;), and values are the
        /// matching Func&lt;int, object, CultureInfo, string&gt; delegates built in Register.
        /// </summary>
        internal Hashtable container = new Hashtable();

        public TTarget Convert<TSource, TTarget>(TSource source)
        {
            // trying to get converter from container
            Func<TSource, object, CultureInfo, TTarget> converter = null;
            if (GetConverter(out converter))
            {
                // Converter was instantialized before
                // trying to convert
                return converter(source, null, CultureInfo.CurrentCulture);
            }
            // No registration for this pair, so this returns null for reference types and 0 for
            // int.
            return default(TTarget);
        }

        public TTarget Convert<TSource, TTarget>(TSource source, object parameters)
        {
            Func<TSource, object, CultureInfo, TTarget> converter = null;
            if (GetConverter(out converter))
            {
                return converter(source, parameters, CultureInfo.CurrentCulture);
            }
            return default(TTarget);
        }

        public TTarget Convert<TSource, TTarget>(TSource source, object parameters, CultureInfo culture)
        {
            Func<TSource, object, CultureInfo, TTarget> converter = null;
            if (GetConverter(out converter))
            {
                return converter(source, parameters, culture);
            }
            return default(TTarget);
        }

        private bool GetConverter<TSource, TTarget>(out Func<TSource, object, CultureInfo, TTarget> converter)
        {
            // The key depends only on the generic arguments, so Convert<int, string> finds what
            // Register stored for an IConverter<int, string>, or the reverse half of an
            // IConverter<string, int>.
            var converterKey = typeof(IConverter<TSource, TTarget>);
            if (container.ContainsKey(converterKey))
            {
                converter = container[converterKey] as Func<TSource, object, CultureInfo, TTarget>;
                return true;
            }
            converter = null;
            return false;
        }

        public void Register<TSource, TTarget>(IConverter<TSource, TTarget> converter)
        {
            var sourceToTarget = typeof(IConverter<TSource, TTarget>);
            var targetToSource = typeof(IConverter<TTarget, TSource>);

            // The first registration for a direction wins. A later converter for the same pair is
            // skipped, so Hashtable.Add never sees a duplicate key.
            if (!container.ContainsKey(sourceToTarget))
            {
                // The lambda captures the converter instance, so the registry keeps it alive for
                // as long as the registry exists.
                Func<TSource, object, CultureInfo, TTarget> convert = (source, parameter, culture) => converter.Convert(source, parameter, culture);

                container.Add(sourceToTarget, convert);
            }
            // When TSource and TTarget are the same type, both keys are equal and this branch adds
            // nothing, so only Convert is reachable.
            if (!container.ContainsKey(targetToSource))
            {
                Func<TTarget, object, CultureInfo, TSource> convertBack = (source, parameter, culture) => converter.ConvertBack(source, parameter, culture);
                container.Add(targetToSource, convertBack);
            }
        }
    }
}
