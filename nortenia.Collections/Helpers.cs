/*
 * Extension methods that wrap a table collection in a derived structure: a filtered view, a
 * sub-collection projected from each item, or a unique index keyed by another member. Each method
 * only constructs the wrapper from the source and the given expression.
 */
namespace nortenia.Collections
{
    using System;
    using System.Linq.Expressions;

    public static class Helpers 
    {
       public static ViewCollection<T, TKey> GetView<T, TKey>(this ITableCollection<T, TKey> list, Expression<Func<T, bool>> filter)
        {
            return new ViewCollection<T, TKey>(list, filter);
        }

        public static SubCollection<T2, TKey2, T, TKey> GetDerivedList<T2, TKey2, T, TKey>(
            this TableCollection<T, TKey> list, Expression<Func<T, T2>> subList)
        {
            return new SubCollection<T2, TKey2, T, TKey>(list, subList);
        }


        public static TableCollection<T, TIndex> GetIndex<T, TKey, TIndex>
            (this ITableCollection<T, TKey> list, Expression<Func<T, TIndex>> columnName)
        {

            // The index is built against the ITableCollection interface. It is then cast to the
            // concrete TableCollection type that callers receive.
            ITableCollection<T, TIndex> index = new IndexUniqueCollection<T, TKey, TIndex>(list, columnName);
            return (TableCollection<T, TIndex>)index;
        }


    }
}
