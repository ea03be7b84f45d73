/*
 * Keeps a registry of converters keyed first by source type and then by target type, with one
 * converter per pair. The static constructor fills it by scanning this assembly, and
 * RegisterAssembly can add converters from other assemblies. Cast looks up the pair as asked. If
 * that pair is absent, it uses a converter registered for the reverse pair and runs its To.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Collections;
using System.Linq.Expressions;
using System.Globalization;
using System.ComponentModel.Design;

namespace nortenia.Cast
{
    public static class CastConverter
    {
        /// <summary>
        /// Maps each source Type to an inner Hashtable, which maps each target Type to the
        /// converter for that pair.
        /// </summary>
        static Hashtable HashFrom;

        static CastConverter()
        {
            HashFrom = new Hashtable();
            RegisterAssembly(typeof(CastConverter).Assembly);
        }

        public static void RegisterAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                // Generic converters, such as the enum ones, are skipped because they cannot be
                // created without type arguments. Each class that is kept needs a public
                // parameterless constructor for Activator.
                if (type.IsClass && !type.IsGenericType &&
                    type != typeof(CastConverter<,>) &&
                    type.GetInterfaces().Contains(typeof(ICastConverter)))
                {
                    ICastConverter converter =
                        (ICastConverter)Activator.CreateInstance(type);

                    // Register is generic over the pair, which is known only at run time from the
                    // instance, so it is closed and invoked through reflection.
                    MethodInfo method = typeof(CastConverter)
                        .GetMethod("Register").MakeGenericMethod(
                            converter.FromType,
                            converter.ToType);

                    method.Invoke(null, new object[] { converter });
                }
            }
        }

        public static void Register<TFrom, TTo>(
            CastConverter<TFrom, TTo> converter)
        {
            if (!HashFrom.ContainsKey(typeof(TFrom)))
                HashFrom.Add(typeof(TFrom), new Hashtable());

            Hashtable HashTo = (Hashtable)HashFrom[typeof(TFrom)];

            // The first converter registered for a pair wins, and later ones for the same pair are
            // dropped without error.
            if (!HashTo.ContainsKey(typeof(TTo)))
                HashTo.Add(typeof(TTo), converter);
        }

        public static TTo Cast<TFrom, TTo>(object context, TFrom value)
        {
            CastConverter<TFrom, TTo> conv = CastFrom<TFrom, TTo>();

            if (conv != null)
            {
                return conv.From(context, value);
            }
            else
            {
                // Reverse fallback: Cast<DateTime, string> finds no DateTime entry, then finds
                // CastStringDateTime under string to DateTime and returns its To result.
                CastConverter<TTo, TFrom> reconv = CastFrom<TTo, TFrom>();

                if (reconv != null)
                    return reconv.To(context, value);
                else
                    throw new NotImplementedException(
                        string.Format(CultureInfo.CurrentCulture,
                            "Converter {0} {1} missing",
                            typeof(TFrom).ToString(),
                            typeof(TTo).ToString()));
            }
        }

        public static CastConverter<TFrom, TTo> CastFrom<TFrom, TTo>()
        {
            if (!HashFrom.ContainsKey(typeof(TFrom)))
                return null;

            Hashtable HashTo = (Hashtable)HashFrom[typeof(TFrom)];

            if (!HashTo.ContainsKey(typeof(TTo)))
                return null;

            return (CastConverter<TFrom, TTo>)HashTo[typeof(TTo)];
        }

    }

}
