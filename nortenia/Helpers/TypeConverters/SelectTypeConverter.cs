/*
 * A registry of converter types, keyed by source type and then by destination type. Each pair can
 * be registered once, and every lookup creates a new converter instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;

namespace nortenia.Helpers.TypeConverters
{
    public class SelectTypeConverter
    {
        readonly Dictionary<Type, Dictionary<Type, Type>> _converters = new Dictionary<Type, Dictionary<Type, Type>>();

        /// <summary>
        /// T's base type must be generic, with the source type as its first type argument and the
        /// destination as its second. Registering a second converter for the same pair throws.
        /// </summary>
        public void AddConverter<T>() where T : TypeConverter, new()
        {
            Type[] paras = typeof (T).BaseType.GetGenericArguments();
            Dictionary<Type, Type> destinations;
            if (!_converters.ContainsKey(paras[0]))
            {
                destinations = new Dictionary<Type, Type>();
                _converters.Add(paras[0], destinations);
            }
            else
            {
                destinations = _converters[paras[0]];
            }
            if (destinations.ContainsKey(paras[1]))
                throw new Exception(string.Format("Duplicate converter for the types {0}/{1}", paras[0], paras[1]));
            destinations.Add(paras[1], typeof(T));
        }

        /// <summary>
        /// U is the source and T is the destination. An unregistered pair makes the dictionary
        /// indexer throw KeyNotFoundException. The two overloads below do the same lookup, with the
        /// types given as arguments.
        /// </summary>
        public TypeConverter GetConverter<U, T>()
        {
            Type type = _converters[typeof (U)][typeof (T)];
            return (TypeConverter)Activator.CreateInstance(type);
        }

        public TypeConverter GetConverter<T>(Type source)
        {
            Type type = _converters[source][typeof(T)];
            return (TypeConverter)Activator.CreateInstance(type);
        }

        public TypeConverter GetConverter(Type source, Type destination)
        {
            Type type = _converters[source][destination];
            return (TypeConverter)Activator.CreateInstance(type);
        }
    }
}
