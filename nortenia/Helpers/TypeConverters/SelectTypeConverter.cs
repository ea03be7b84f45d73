using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;

namespace nortenia.Helpers.TypeConverters
{
    /// <summary>
    /// Registry of converters keyed by source then destination type, read from the two generic
    /// arguments of each converter's base class.
    /// </summary>
    public class SelectTypeConverter
    {
        readonly Dictionary<Type, Dictionary<Type, Type>> _lst = new Dictionary<Type, Dictionary<Type, Type>>();

        public void AddConverter<T>() where T : TypeConverter, new()
        {
            // T's direct base must be generic with at least two arguments, otherwise indexing
            // paras throws.
            Type[] paras = typeof (T).BaseType.GetGenericArguments();
            Dictionary<Type, Type> temp;
            if (!_lst.ContainsKey(paras[0]))
            {
                temp = new Dictionary<Type, Type>();
                _lst.Add(paras[0], temp);
            }
            else
            {
                temp = _lst[paras[0]];
            }
            // Only one converter may exist per source/destination pair.
            if (temp.ContainsKey(paras[1]))
                throw new Exception(string.Format("Duplicate converter for the types {0}/{1}", paras[0], paras[1]));
            temp.Add(paras[1], typeof(T));
        }

        public TypeConverter GetConverter<U, T>()
        {
            // An unregistered pair throws KeyNotFoundException; a fresh converter instance is
            // created on every call.
            Type type = _lst[typeof (U)][typeof (T)];
            return (TypeConverter)Activator.CreateInstance(type);
        }

        public TypeConverter GetConverter<T>(Type source)
        {
            Type type = _lst[source][typeof(T)];
            return (TypeConverter)Activator.CreateInstance(type);
        }

        public TypeConverter GetConverter(Type source, Type destination)
        {
            Type type = _lst[source][destination];
            return (TypeConverter)Activator.CreateInstance(type);
        }
    }
}
