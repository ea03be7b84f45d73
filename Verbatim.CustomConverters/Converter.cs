using System;
using System.Globalization;

namespace Verbatim.CustomConverters
{
    /// <summary>
    /// The converter base class
    /// </summary>
    /// <typeparam name="TSource">The type of the source.</typeparam>
    /// <typeparam name="TTarget">The type of the target.</typeparam>
    /// <typeparam name="TParameter">The type of the parameter.</typeparam>
    public abstract class Converter<TSource, TTarget, TParameter>
        : IConverter<TSource, TTarget, TParameter>, IConverter
        where TParameter : class
    {
        #region IConverter Members

        /// <summary>
        /// Converts the specified target value back with predefined culture.
        /// </summary>
        /// <param name="value">The target value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public abstract TSource Convert(TTarget value, TParameter parameter, CultureInfo culture);
        /// <summary>
        /// Converts the specified source with predefined culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public abstract TTarget Convert(TSource value, TParameter parameter, CultureInfo culture);
        #endregion

        /// <summary>
        /// Initializes a new instance of the converter.
        /// </summary>
        public Converter()
        {
        }

        /// <summary>
        /// Gets the source type.
        /// </summary>
        /// <returns></returns>
        public static Type GetSourceType()
        {
            // This is static, so each closed generic type reports its own TSource without needing
            // an instance.
            return typeof(TSource);
        }

        /// <summary>
        /// Gets the target type.
        /// </summary>
        /// <returns></returns>
        public static Type GetTargetType()
        {
            return typeof(TTarget);
        }

        /// <summary>
        /// Converts the specified source with the current culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <returns></returns>
        public TTarget Convert(TSource value)
        {
            // Because TParameter is constrained to a class, default(TParameter) is null.
            // Implementations must accept a null parameter.
            return Convert(value, default(TParameter), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts the specified source with the current culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        public TTarget Convert(TSource value, TParameter parameter)
        {
            // The culture is captured per call, so results may differ between threads with
            // different current cultures.
            return Convert(value, parameter, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts the specified target value back with the current culture.
        /// </summary>
        /// <param name="value">The target value.</param>
        /// <returns></returns>
        public TSource Convert(TTarget value)
        {
            // This is the reverse direction. Overload resolution picks it by the static type of
            // the argument being TTarget.
            return Convert(value, default(TParameter), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts the specified target value back with the current culture.
        /// </summary>
        /// <param name="value">The target value.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        public TSource Convert(TTarget value, TParameter parameter)
        {
            return Convert(value, parameter, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts the specified source value.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <returns></returns>
        public object Convert(object value)
        {
            // The cast throws InvalidCastException for a value that is not a TSource. Null throws
            // when TSource is a value type. A value-type result is returned boxed.
            return Convert((TSource)value, default(TParameter), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts the specified target value back.
        /// </summary>
        /// <param name="value">The target value.</param>
        /// <returns></returns>
        public object ConvertBack(object value)
        {
            // This is the same as Convert(object), but for the reverse direction. The cast rules
            // apply to TTarget.
            return Convert((TTarget)value, default(TParameter), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Determines whether the specified value is of the source type.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool CanConvert(object value)
        {
            // The "is" test is false for null, so null is never reported as convertible, even when
            // TSource is a reference type.
            return value is TSource;
        }

        /// <summary>
        /// Determines whether the specified value is of the target type.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool CanConvertBack(object value)
        {
            // Like CanConvert, this returns false for null and true for subtypes of TTarget.
            return value is TTarget;
        }
    }
}
