using System;

namespace Verbatim.CustomConverters
{
    /// <summary>
    /// The converter base class with an untyped parameter
    /// </summary>
    /// <typeparam name="TSource">The type of the source.</typeparam>
    /// <typeparam name="TTarget">The type of the target.</typeparam>
    public abstract class Converter<TSource, TTarget>
        : Converter<TSource, TTarget, object>, IConverter<TSource, TTarget>
    {
    }
}
