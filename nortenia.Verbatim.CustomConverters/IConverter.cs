/*
 * Declares converter contracts: an empty marker interface, a generic interface with forward and
 * backward conversions overloaded on an optional parameter and culture, and a two-argument form.
 */
using System.Globalization;

namespace nortenia.Verbatim.CustomConverters
{
    public interface IConverter
    {
    }

    /// <summary>
    /// Fixes TParameter to object, which meets the class constraint.
    /// </summary>
    public interface IConverter<TSource, TTarget> : IConverter<TSource, TTarget, object>
    {
    }

    /// <summary>
    /// TParameter must be a reference type so the shorter overloads can pass null.
    /// </summary>
    public interface IConverter<TSource, TTarget, TParameter>: IConverter where TParameter : class
    {
        TTarget Convert(TSource value);
        TTarget Convert(TSource value, TParameter parameter);
        TTarget Convert(TSource value, TParameter parameter, CultureInfo culture);

        TSource ConvertBack(TTarget value);
        TSource ConvertBack(TTarget value, TParameter parameter);
        TSource ConvertBack(TTarget value, TParameter parameter, CultureInfo culture);
    }
}
