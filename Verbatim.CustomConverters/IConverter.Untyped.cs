using System;

namespace Verbatim.CustomConverters
{
    /// <summary>
    /// The converter interface with an untyped parameter
    /// </summary>
    public interface IConverter<TSource, TTarget> : IConverter<TSource, TTarget, object>
    {
    }

    /// <summary>
    /// The converter interface
    /// </summary>
    public interface IConverter
    {
        /// <summary>
        /// Converts the specified source with predefined culture.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <returns></returns>
        object Convert(object value);

        /// <summary>
        /// Converts the value back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        object ConvertBack(object value);

        /// <summary>
        /// Determines whether this instance can convert the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if this instance can convert the specified value; otherwise, <c>false</c>.
        /// </returns>
        bool CanConvert(object value);

        /// <summary>
        /// Determines whether this instance [can convert back] the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can convert back] the specified value; otherwise, <c>false</c>.
        /// </returns>
        bool CanConvertBack(object value);
    }
}
