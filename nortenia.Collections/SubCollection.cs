using System;
using System.Linq.Expressions;
using nortenia.CollectionBase;
using System.Collections.Specialized;
using System.Collections;
using System.Linq;

namespace nortenia.Collections
{

    /// <summary>
    /// Keeps one entry per distinct value the selector yields from the source items, so two source
    /// items that map to the same T2 add it only once.
    /// </summary>
    public class SubCollection<T2, TKey2, T, TKey> : TableCollection<T2, TKey2>
    {
        internal Expression<Func<T, T2>> Filter;

        private Func<T, T2> _filter;

        internal SubCollection(TableCollection<T, TKey> list, Expression<Func<T, T2>> filter)
        {
            this.list = list;

            this.Filter = filter;
            // The expression is kept for callers while the compiled delegate is what runs on every
            // source change.
            this._filter = filter.Compile();

            // Handlers are attached before the initial fill, so source changes raised during the
            // fill are also applied.
            list.CollectionChanged += list_CollectionChanged;
            list.PropertyItemChanged += list_PropertyItemChanged;
            // add items
            foreach (T item in list)
            {
                T2 key = _filter(item);
                if (!this.Contains(key))
                    base.Add(key);
            }
        }




        /// <summary> the method is synchron data and stop sinchronizer ieventing</summary>
        public override void Dispose()
        {
            base.Dispose();
            list.CollectionChanged -= list_CollectionChanged;
            list.PropertyItemChanged -= list_PropertyItemChanged;

        }

        ITableCollection<T, TKey> list;

        void list_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add and Remove go to the base so they change only this collection, never the source; a
            // value leaves only when no item still has it.
            HelperTable.ApplyChange<T>(e
                    , item =>
                        {
                            base.Add(_filter(item));
                        }
                    , item =>
                        {
                            if (!list.Any(c => Equals(_filter(c), _filter(item))))
                                base.Remove(_filter(item));
                        }
                    , () => Clear());

        }


        void list_PropertyItemChanged(object sender, ItemPropertyChangedEventArgs<T> e)
        {
            // When an item changes, its derived value is added if absent, and values no item still
            // has are removed.
            T2 key = _filter(e.Item);
            if (!ContainsKeyFrom(key))
                base.Add(key);
            foreach (T2 value in Values())
                if (!list.Any(c => Equals(_filter(c), value)))
                    base.Remove(value);

        }

        /// <summary>
        /// Refresh is synchronize all items whithr the list source
        /// </summary>
        public void Refresh()
        {
            // Adds the derived value of each source item when it is not already present.
            foreach (T item in list)
            {
                T2 key = _filter(item);
                if (!this.Contains(key))
                    base.Add(key);
            }
            // Then removes each value no source item still has.
            foreach (T2 value in Values())
                if (!list.Any(c => Equals(_filter(c), value)))
                    base.Remove(value);
        }


        /// <summary>
        /// Writes go to the source list and reach this collection only through its change events.
        /// </summary>
        public T Add(T item)
        {
            return list.Add(item);
        }

        /// <summary>
        /// This methods is AddList in List , list_CollectionChange in TableList
        /// </summary>
        public void AddRange(System.Collections.Generic.IList<T> items)
        {
            list.AddList(items);
        }

        public void Remove(T item)
        {
            list.Remove(item);
        }

        public void RemoveKey(TKey key)
        {
            list.RemoveKey(key);
        }

        public bool TryRemove(TKey key)
        {
            return list.TryRemoveKey(key);
        }


        public bool TryRemove(T item)
        {
            return list.TryRemove(item);
        }

        public void Update(T item)
        {
            list.Update(item);
        }
    }

}
