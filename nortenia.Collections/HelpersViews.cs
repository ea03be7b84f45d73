using System;
using System.Linq.Expressions;
using nortenia.CollectionBase;

namespace nortenia.Collections
{
    public static partial class HelpersViews
    {
        /// <summary>
        /// Generates a View of this TableCollection, and a Filter to
        /// discriminate the item to insert in the view.
        /// </summary>
        /// <example >
        /// var view=table.GetView((i)=>i.FirstName.StartsWith("A");
        /// </example>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static ViewCollection<T, TKey> GetView<T, TKey>(this ITableCollection<T, TKey> list, Expression<Func<T, bool>> filter)
        {
            // The view subscribes to the source in its constructor and stays subscribed until it
            // is disposed.
            return new ViewCollection<T, TKey>(list, filter);
        }

        /// <summary>
        /// generates a subcollection based on a master collection
        /// element selection can be filtered by the method subDetail and but
        /// the key filter is the key type and based on master collection.
        /// </summary>
        /// <typeparam name="T2"> the type of the childer collection</typeparam>
        /// <typeparam name="TKey2"></typeparam>
        /// <typeparam name="T">The master collection</typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="list">The master collection</param>
        /// <param name="subList">return a item of the type T2</param>
        /// <returns></returns>
        public static SubCollection<T2, TKey2, T, TKey> GetDerivedList<T2, TKey2, T, TKey>(this TableCollection<T, TKey> list, Expression<Func<T, T2>> subList)
        {
            // TKey2 cannot be inferred from the arguments, so callers must give all four type
            // arguments.
            return new SubCollection<T2, TKey2, T, TKey>(list, subList);
        }
    }
}
