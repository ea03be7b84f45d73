using System;
using System.ComponentModel;
using System.Globalization;

namespace nortenia.TypeConverters
{
    public interface IDescription<TFrom, Tto>
    {
    }

    /// <summary>
    /// Représente la classe de base pour les classes de conversion de type, qui convertissent le type désigné en type specifique.
    /// </summary>
    public abstract class AutoDetectTypeConverter<TFrom, Tto> : TypeConverter, IDescription<TFrom, Tto>
    {
        /// <summary>
        /// Accepts TFrom directly and defers every other source type to the base TypeConverter
        /// rules.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(TFrom))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Advertises conversion to Tto; derived classes must supply the actual conversion in
        /// ConvertTo.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Tto))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Redeclared abstract so every derived converter is forced to implement the conversion
        /// itself.
        /// </summary>
        public abstract override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType);

    }
}
