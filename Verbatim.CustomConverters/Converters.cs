using System;
using System.Collections;
using System.Text;
using System.Globalization;

namespace Verbatim.CustomConverters
{
    /// <summary>
    /// Registry of conversion delegates keyed by the closed IConverter&lt;TSource, TTarget&gt;
    /// interface type, so each ordered pair of types has its own entry.
    /// </summary>
    public class Converters
    {
        /// <summary>
        /// Converts the specified source.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TTarget">The type of the target.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public TTarget Convert<TSource, TTarget>(TSource source)
        {
            Func<TSource, object, CultureInfo, TTarget> converter;

            // The current culture is read at call time, not when the converter is registered.
            if (GetConverter<TSource, TTarget>(out converter))
                return converter(source, null, CultureInfo.CurrentCulture);

            // With no registered converter the result is default(TTarget), which looks the same as
            // a converter that returned default.
            return default(TTarget);
        }

        /// <summary>
        /// Converts the specified source, using parameters.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TTarget">The type of the target.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public TTarget Convert<TSource, TTarget>(TSource source, object parameters)
        {
            Func<TSource, object, CultureInfo, TTarget> converter;

            if (GetConverter<TSource, TTarget>(out converter))
                return converter(source, parameters, CultureInfo.CurrentCulture);

            return default(TTarget);
        }
        /// <summary>
        /// Converts the specified source, using parameters and a culture.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TTarget">The type of the target.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public TTarget Convert<TSource, TTarget>(TSource source, object parameters, CultureInfo culture)
        {
            Func<TSource, object, CultureInfo, TTarget> converter;

            if (GetConverter<TSource, TTarget>(out converter))
                return converter(source, parameters, culture);

            return default(TTarget);
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TTarget">The type of the target.</typeparam>
        /// <param name="converter">The converter.</param>
        /// <returns></returns>
        private bool GetConverter<TSource, TTarget>(out Func<TSource, object, CultureInfo, TTarget> converter)
        {
            // A different order of type arguments gives a different key, so A to B and B to A are
            // separate entries.
            Type key = typeof(IConverter<TSource, TTarget>);

            if (container.ContainsKey(key))
            {
                // Register stores under this key only a delegate of exactly this signature, so the
                // cast matches what Register adds.
                converter = (container[key] as Func<TSource, object, CultureInfo, TTarget>);
                return true;
            }

            converter = null;
            return false;
        }

        /// <summary>
        /// Registers the converter internally.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TTarget">The type of the target.</typeparam>
        /// <param name="converter">The converter.</param>
        public void Register<TSource, TTarget>(IConverter<TSource, TTarget> converter)
        {
            Type sourceKey = typeof(IConverter<TSource, TTarget>);
            Type targetKey = typeof(IConverter<TTarget, TSource>);

            // The check outside the lock skips locking once a pair is registered. The check inside
            // is needed because another thread may have added the key after the first check.
            if (!container.ContainsKey(sourceKey))
            {
                lock (container)
                {
                    if (!container.ContainsKey(sourceKey))
                    {
                        // The delegate holds the converter instance, so the registry keeps it
                        // alive for as long as the entry exists.
                        Func<TSource, object, CultureInfo, TTarget> sourceConverter = (source, parameter, culture) => converter.Convert(source, parameter, culture);
                        container.Add(sourceKey, sourceConverter);

                        // The reverse direction is added only if it is absent, so an earlier
                        // registration for the reverse pair wins. If the forward key already
                        // exists, the new converter is ignored for both directions.
                        if (!container.ContainsKey(targetKey))
                        {
                            // This calls the Convert overload that takes a TTarget and returns a
                            // TSource.
                            Func<TTarget, object, CultureInfo, TSource> targetConverter = (target, parameter, culture) => converter.Convert(target, parameter, culture);
                            container.Add(targetKey, targetConverter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The container hold registered converters, maps <see cref="IConverter{TSource, TTarget}" /> to <see cref="System.Delegate" />.
        /// </summary>
        internal Hashtable container = new Hashtable();
    }
}
