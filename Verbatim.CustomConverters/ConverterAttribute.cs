using System;

namespace Verbatim.CustomConverters
{
    /// <summary>
    /// The converter attribute, declares a converter which is used to automatically convert the value of a property.
    /// </summary>
    public class ConverterAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConverterAttribute" /> class.
        /// </summary>
        /// <param name="converter">The converter.</param>
        public ConverterAttribute(string converter)
            : this(Type.GetType(converter))
        {
        }

        /// <summary>
        /// The converter instance.
        /// </summary>
        private IConverter converter = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConverterAttribute" /> class.
        /// </summary>
        /// <param name="converter">The converter.</param>
        public ConverterAttribute(Type converter)
        {
            // With the string constructor, Type.GetType returns null for a name it cannot resolve,
            // so this check throws ArgumentNullException. Types outside the calling assembly and
            // mscorlib need an assembly-qualified name.
            this.Converter = converter;

            if (converter == null)
                throw new ArgumentNullException("converter");
        }

        /// <summary>
        /// The _converter
        /// </summary>
        Type _converter;
        /// <summary>
        /// Gets the converter.
        /// </summary>
        public Type Converter
        {
            get
            {
                return _converter;
            }
            set
            {
                _converter = value;
            }
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <returns></returns>
        public IConverter GetConverter()
        {
            // One instance is created lazily per attribute object and shared by all three getters.
            // The type needs a public parameterless constructor. Nothing locks this, so concurrent
            // first calls may each create an instance.
            if (converter == null)
                converter = (IConverter)Activator.CreateInstance(Converter);

            return converter;
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TTarget">The type of the target.</typeparam>
        /// <returns></returns>
        public IConverter<TSource, TTarget> GetConverter<TSource, TTarget>()
        {
            if (converter == null)
                converter = (IConverter)Activator.CreateInstance(Converter);

            // The cast throws InvalidCastException if the converter type does not implement this
            // interface.
            return (IConverter<TSource, TTarget>)converter;
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <returns></returns>
        public IConverter<TSource, TTarget, TParameter> GetConverter<TSource, TTarget, TParameter>()
            where TParameter : class
        {
            if (converter == null)
                converter = (IConverter)Activator.CreateInstance(Converter);

            // The TParameter argument must match the converter's declared parameter type exactly,
            // or this cast throws.
            return (IConverter<TSource, TTarget, TParameter>)converter;
        }
    }
}
