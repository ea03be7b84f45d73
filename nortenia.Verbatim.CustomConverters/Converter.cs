/*
 * Base class for two-way converters. A subclass implements only the Convert and ConvertBack
 * methods that take a parameter and a culture. The shorter overloads pass a null parameter and
 * CultureInfo.CurrentCulture to them. The static type getters report the generic arguments without
 * needing an instance.
 */
using System;
using System.Globalization;

namespace nortenia.Verbatim.CustomConverters
{
    public abstract class Converter<TSource, TTarget> : IConverter<TSource, TTarget>
    {
        public static Type GetSourceType()
        {
            return typeof(TSource);
        }

        public static Type GetTargetType()
        {
            return typeof(TTarget);
        }

        public abstract TTarget Convert(TSource value, object parameter, CultureInfo culture);

        /// <summary>
        /// Every short overload ends in the abstract method, so a subclass overrides only two
        /// methods to support all six calls.
        /// </summary>
        public TTarget Convert(TSource value)
        {
            return Convert(value, null, CultureInfo.CurrentCulture);
        }

        public TTarget Convert(TSource value, object parameter)
        {
            return Convert(value, parameter, CultureInfo.CurrentCulture);
        }

        public abstract TSource ConvertBack(TTarget value, object parameter, CultureInfo culture);

        public TSource ConvertBack(TTarget value)
        {
            return ConvertBack(value, null, CultureInfo.CurrentCulture);
        }
        public TSource ConvertBack(TTarget value, object parameter)
        {
            return ConvertBack(value, parameter, CultureInfo.CurrentCulture);
        }
    }
}
