/*
 * Base for two-way converters between TFrom and TTo. Subclasses write From and To taking a
 * context, and the shorter overloads either pass a null context or cast an object argument first.
 * It also derives from TypeConverter, so ComponentModel callers reach the same logic: ConvertFrom
 * runs From and ConvertTo runs To.
 */
using System;
using System.Linq.Expressions;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;


namespace nortenia.Cast
{
    public abstract class CastConverter<TFrom, TTo> : TypeConverter, 
        ICastConverter<TFrom, TTo>
    {
        private ConvertWay possibilityConvert;

        public abstract TTo From(object Context, TFrom value);

        public abstract TFrom To(object Context, TTo value);

        public Type FromType { get { return typeof(TFrom); } }

        public Type ToType { get { return typeof(TTo); } }

        public TTo From(TFrom value) { return From(null, value); }

        public TTo From(object value) { return From(null, (TFrom)value); }
            
        public TFrom To(TTo value) { return To(null, value); }
      
        public TFrom To(object value) { return To(null, (TTo)value); }

        public override bool CanConvertFrom(
            ITypeDescriptorContext context,
            Type sourceType)
        {
            // Only the exact type matches, so a subclass of TFrom is refused.
            return sourceType == typeof(TFrom);
        }

        public override bool CanConvertTo(
            ITypeDescriptorContext context,
            Type destinationType)
        {
            // ConvertTo runs To, which turns a TTo into a TFrom.
            return destinationType == typeof(TFrom);
        }

        public override object ConvertFrom(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {
            // The context handed to From is an anonymous object holding context and culture, not a
            // string. Converters that read a string context, such as CastStringDateTime, therefore
            // fall back to their default here.
            return From(new { context, culture }, (TFrom)value);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            return To(new { context, culture, destinationType }, (TTo)value);
        }

        public ConvertWay PossibilityConvert{ get => possibilityConvert; protected set => possibilityConvert = value; }
    }

    public enum ConvertWay
    {
        /// <summary>
        /// Both equals From | To, so 3 covers both directions.
        /// </summary>
        Both = 3, From = 1, To = 2
    }
}
