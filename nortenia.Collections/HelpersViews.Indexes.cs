using System;
using System.Linq.Expressions;
using nortenia.CollectionBase;

namespace nortenia.Collections {
	public static partial class HelpersViews {
        /// <summary>
        /// This operator is used to create a hashtable , in order to build an index in order to optimize the research of an Item in a list.
        /// To get an optimum result please use one property which is unique.
        /// To Get more information please read the methods of the class HashTable.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TIndex">Type of the index</typeparam>
        /// <param name="list">List Source</param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static TableCollection<T, TIndex> GetIndex<T, TKey, TIndex>(this ITableCollection<T, TKey> list, Expression<Func<T, TIndex>> columnName)
        {
            // The collection is created through the interface and then cast, so the cast throws if
            // IndexUniqueCollection is not a TableCollection<T, TIndex>.
            ITableCollection<T, TIndex> hashtable = new IndexUniqueCollection<T, TKey, TIndex>(list, columnName);
            return (TableCollection<T, TIndex>)hashtable;
        }

        /// <summary>
        /// Unlike GetIndex, this index type does not require each value of the column to be unique.
        /// </summary>
        public static IndexMultipleCollection<T, TKey, TIndex> GetIndexMultiple<T, TKey, TIndex>(this ITableCollection<T, TKey> list, Expression<Func<T, TIndex>> columnName)
        {
            return new IndexMultipleCollection<T, TKey, TIndex>(list, columnName);
        }
    }
}
