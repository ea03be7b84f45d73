/*
 * Builds a non-unique index over a table: each distinct value the filter computes from a row
 * becomes a key, mapped to a view of the source rows that share it. The constructor seeds keys
 * from the current rows, then subscribes to the source so that added rows create keys, removed
 * rows drop keys once no row still has the value, and a reset clears the index. Keys are only
 * created or dropped here, because each view filters the source itself.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using nortenia.CollectionBase;

namespace nortenia.Collections
{
    public class IndexMultipleCollection<T, TKey, TIndex> : TableCollection<ITableCollection<T,TKey>, TIndex>
    {
        /// <summary>
        /// Kept as an expression so that the property name can be read from it; the compiled
        /// delegate below is what gets evaluated per row.
        /// </summary>
        internal Expression<Func<T, TIndex>> Filter;
        private Func<T, TIndex> _filter;
        public IndexMultipleCollection(ITableCollection<T, TKey> source, Expression<Func<T, TIndex>> filter)
        {
            
            Source = source;
            _filter = filter.Compile();
            Filter = filter;
            IndexName = TableCollection.GetNameProperty(filter);
            foreach (T item in source) AddItem(_filter(item));
            source.CollectionChanged += source_CollectionChanged;
            // After an edit, the row's new value gets a key if absent, then every key is checked
            // so that its old value is dropped if this row was its last holder.
            source.PropertyItemChanged += (sender, e) => { AddItem(_filter(e.Item)); foreach (TIndex key in Keys()) DelItem(key); };
        }

        private void AddItem(TIndex keyItem)
        {
            ITableCollection<T, TKey> list;
            // Only the first row with a value creates a view; later rows with the same value
            // already show up in that view.
            if (!base.ContainsKey(keyItem))
            {
                list = Source;
                // object.Equals also matches null keys, so rows whose value is null share one null
                // key. For example, values "A", "A", "B" give two keys.
                Expression<Func<T, bool>> predicate = c => object.Equals(_filter(c), keyItem);
                list = HelpersViews.GetView(list, predicate);
                base.Add(keyItem, list);
            }

        }
        /// <summary>
        /// A key is dropped only once no source row has its value, so its view is empty; other rows
        /// sharing the value keep it alive.
        /// </summary>
        private void DelItem(TIndex keyItem)
        {
            if (base.ContainsKey(keyItem))
                if (!Source.Any(c => object.Equals(_filter(c), keyItem)))
                base.RemoveKey(keyItem);
        }
        void source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            HelperTable.ApplyChange<T>(e,
                delegate(T item)
                {
                    AddItem(_filter(item));
                },
                delegate(T item)
                {
                    DelItem(_filter(item));
                },
                 () => this.Clear()
                );
        }
        public string IndexName {get; private set;}

        public ITableCollection<T, TKey> Source { get; private set; }


    }
}
