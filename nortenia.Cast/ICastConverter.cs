/*
 * ICastConverter exposes the pair of types, so the registry can key converters that it finds by
 * reflection. The generic interface adds typed From and To, with and without a context.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.Design;

namespace nortenia.Cast
{
    public interface ICastConverter
    {
        Type FromType { get; }

        Type ToType { get; }
    }

    public interface ICastConverter<TFrom, TTo> : ICastConverter
    {
        TTo From(object Context, TFrom value);

        TTo From(TFrom value);

        TTo From(object value);

        TFrom To(object Context, TTo value);

        TFrom To(TTo value);

        TFrom To(object value);
    }
}
