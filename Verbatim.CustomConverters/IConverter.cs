using System;
using System.Globalization;

namespace Verbatim.CustomConverters
{
    /// <summary>
    /// The converter interface
    /// </summary>
    /// <typeparam name="TSource">The type of the source.</typeparam>
    /// <typeparam name="TTarget">The type of the target.</typeparam>
    public interface IConverter<TSource, TTarget, TParameter>
        : IConverter
        where TParameter : class
    {
        /// <summary>
        /// Converts the specified source with predefined culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <returns></returns>
        TTarget Convert(TSource value);

        /// <summary>
        /// Converts the specified source with predefined culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        TTarget Convert(TSource value, TParameter parameter);

        /// <summary>
        /// Converts the specified source with predefined culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        TTarget Convert(TSource value, TParameter parameter, CultureInfo culture);

        /// <summary>
        /// Converts the specified source with predefined culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <returns></returns>
        TSource Convert(TTarget value);

        /// <summary>
        /// Converts the specified source with predefined culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        TSource Convert(TTarget value, TParameter parameter);

        /// <summary>
        /// Converts the specified source with predefined culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        TSource Convert(TTarget value, TParameter parameter, CultureInfo culture);
    }
}
