/*
 * An index collection built over another table collection from a selector expression. The
 * constructor keeps the expression and compiles it once into a delegate so items can be run
 * through it without recompiling.
 */
namespace nortenia.Collections
{
    using System;
    using System.Linq.Expressions;
    public class IndexMultipleCollection<T, TKey> : TableCollection<T, TKey>
    {
        TableCollection<ViewCollection<T, TKey>, string> _lst = new TableCollection<ViewCollection<T, TKey>, string>();
        internal Expression<Func<T, object>> Filter;
        private Func<T, object> _filter;
        private ITableCollection<T, TKey> list;
        public IndexMultipleCollection(ITableCollection<T, TKey> list, Expression<Func<T, object>> filter)
        {
            _filter = filter.Compile();
            Filter = filter;
            this.list = list;
            // The index name is computed from the selector expression by
            // TableCollection.GetNameProperty.
            IndexName = TableCollection.GetNameProperty<T, object>(filter);
            foreach (T item in list)
            {
                _filter.Invoke(item);
            }
        }

        public string IndexName { get; private set; }
    }
}
