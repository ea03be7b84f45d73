/*
 * Keeps a unique index over a table, mapping each row's field value to that row. Writes made
 * through the index are forwarded to the table, and the index fills itself back from the table's
 * CollectionChanged and PropertyItemChanged events. It therefore stays in step only while those
 * handlers are attached, which Dispose ends.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections.Specialized;
using nortenia.CollectionBase;

namespace nortenia.Collections
{
    public class IndexUniqueCollection<T, TKey, TIndex>: TableCollection<T,TIndex>
       
    {
        private string nameProperty;

        internal Func<T, TIndex> _field { get;  set; }
        public ITableCollection<T, TKey> list  { get;  set; }

        internal IndexUniqueCollection(ITableCollection<T, TKey> list, Expression<Func<T, TIndex>> field)
            : base(field)
        {
            _field = field.Compile();
            this.list = list;
              nameProperty = TableCollection.GetNameProperty(field);
            list.CollectionChanged += list_CollectionChanged;
            list.PropertyItemChanged += list_PropertyItemChanged;
            // Existing rows are loaded through base.Add, because the overridden Add forwards to
            // the table.
            foreach (T item in list)   base.Add(item);
        }

        public override void Dispose()
        {
            base.Dispose();

            // Unhooking stops the table from updating an index that is no longer in use.
            list.CollectionChanged -= list_CollectionChanged;
            list.PropertyItemChanged -= this.list_PropertyItemChanged;
        }

        void list_PropertyItemChanged(object sender, ItemPropertyChangedEventArgs<T> e)
        {
            // Only an edit to the indexed property can move the row to a new key.
            if (e.PropertyName != nameProperty) return;
               TIndex xKey = _field(e.Item);
            // The row is looked up by value because its old key can no longer be computed from it.
            // It is then re-added under its new key.
            foreach (TIndex key in Keys())
                if (Equals(this[key], e.Item)) base.RemoveKey(key);
                  base.Add(e.Item);
        }

        private void list_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            HelperTable.ApplyChange<T>(e,
                item => base.Add(item),
                item => { if (this.Contains(item)) base.Remove(item); },
                () => this.Clear()
            );
        }


        /// <summary>
        /// The row is added to the table, and its entry in the index arrives through the table's
        /// change events.
        /// </summary>
        public override T Add(T item)
        {
            return this.list.Add(item);
        }

        public override void AddList(System.Collections.Generic.IList<T> items)
        {
            list.AddList(items);
        }
         public override void Remove(T item)
        {
          
            list.Remove(item);
        }
         public override void RemoveKey(TIndex key)
        {
            T item = this[key];
            // A key the index does not hold has no row to remove.
            if (item != null)
                list.Remove(item);
        }

         /// <summary>
         /// The key is resolved to its row first, then removed from the table; a key the index
         /// does not hold gives false.
         /// </summary>
         public override bool TryRemoveKey(TIndex key)
         {
             T item = this[key];
             return item != null && this.list.TryRemove(item);
         }

        public override bool TryRemove(T item)
        {
             return this.list.TryRemove(item); 
        }

        public override void Update(T item)
         {
             list.Update(item);
         }
    }
}
