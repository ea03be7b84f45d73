/*
 * Keyed collection that stores items in a Hashtable and keeps a separate key list. That list's
 * order is both the enumeration order and the index order of change events. Keys come from the
 * compiled FieldExpression, or from the item itself when none is set. Each successful add, remove,
 * replace or clear updates both stores under the Hashtable's SyncRoot. Then, outside the lock, it
 * hooks or unhooks the items' PropertyChanged and raises CollectionChanged, followed by
 * PropertyChanged for Count. Get can ask a FirstChanceResolveGet handler for keys that are
 * missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using nortenia.CollectionBase;

namespace nortenia.Collections
{
    /// <summary>
    /// Keyed, observable collection enumerated in insertion order. The key is read from each item
    /// through FieldExpression; without one the item is its own key.
    /// </summary>
    public class TableCollection<T, TKey> : ITableCollection<T, TKey>
    {
        /// <summary>
        /// Item store keyed by TKey. Its SyncRoot is the lock taken around every change to it and
        /// to _keys.
        /// </summary>
        internal Hashtable _Lst;
        /// <summary>
        /// Keys in insertion order, which must hold exactly the keys of _Lst, because Count,
        /// enumeration and event indexes all come from this list.
        /// </summary>
        List<TKey> _keys;
        Expression<Func<T, TKey>> _fieldExpression;
        /// <summary>
        /// Compiled FieldExpression. When it is null, each item is its own key.
        /// </summary>
        Func<T, TKey> _getKey;

        public TableCollection() : this(null, new Hashtable()) { }

        public TableCollection(Expression<Func<T, TKey>> fieldExpression) : this(fieldExpression, new Hashtable()) { }

        public TableCollection(Hashtable values) : this(null, values) { }

        public TableCollection(Expression<Func<T, TKey>> fieldExpression, Hashtable values)
        {
            FieldExpression = fieldExpression;
            _Lst = values;
            // The given Hashtable itself becomes the store, and its initial key order is whatever
            // its Keys enumeration yields. Its keys must be TKey and its values T, or the casts
            // here throw.
            _keys = values.Keys.Cast<TKey>().ToList();
            foreach (T item in values.Values)
                Watch(item);
        }

        #region Properties
        public Expression<Func<T, TKey>> FieldExpression
        {
            get { return _fieldExpression; }
            set
            {
                _fieldExpression = value;
                // Changing the expression later changes how keys are read from new items, but
                // items already stored are not re-keyed.
                _getKey = value == null ? null : value.Compile();
                NameProperty = value == null ? null : TableCollection.GetNameProperty(value);
            }
        }

        internal bool ObjectIsKey
        {
            get { return _getKey == null; }
        }

        public string NameProperty { get; set; }

        public bool ThrowIfNotExistOnGet { get; set; }

        public DateTime LastChange { get; private set; }

        public int Count
        {
            // Counts the key list, which matches the Hashtable's count because both are changed
            // together under the lock.
            get { return _keys.Count; }
        }

        public T this[TKey key]
        {
            get { return Get(key); }
        }
        #endregion

        #region Events
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        public event ItemPropertyChangedEventHandler<T> PropertyItemChanged;
        public event ResolveGetCollectionEventHandler<T> FirstChanceResolveGet;

        protected void PropertyChange(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Set in local time before handlers run, so the handlers see the new value.
            LastChange = DateTime.Now;
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler != null)
                handler(this, e);
            // Raised after every change event, including Replace, even though Replace leaves Count
            // unchanged.
            PropertyChange("Count");
        }

        void Watch(T item)
        {
            var notifier = item as INotifyPropertyChanged;
            if (notifier != null)
                notifier.PropertyChanged += Item_PropertyChanged;
        }

        void Unwatch(T item)
        {
            var notifier = item as INotifyPropertyChanged;
            if (notifier != null)
                notifier.PropertyChanged -= Item_PropertyChanged;
        }

        void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemPropertyChangedEventHandler<T> handler = PropertyItemChanged;
            if (handler != null)
                handler(this, new ItemPropertyChangedEventArgs<T>(e.PropertyName, (T)sender));
        }
        #endregion

        #region Read
        public TKey GetKey(T item)
        {
            // With no selector, the item is cast to TKey through object, which throws if the item
            // is not a TKey.
            return ObjectIsKey ? (TKey)(object)item : _getKey(item);
        }

        public bool ContainsKey(TKey key)
        {
            return _Lst.ContainsKey(key);
        }

        public bool ContainsKeyFrom(T item)
        {
            return ContainsKey(GetKey(item));
        }

        public bool Contains(T item)
        {
            T stored;
            // Needs both the key and an equal stored item, so a different item that shares the key
            // gives false.
            return TryGet(GetKey(item), out stored) && Equals(stored, item);
        }

        public bool TryGet(TKey key, out T item)
        {
            // The presence check and the read share one lock, so no other locked writer can remove
            // the key between them.
            lock (SyncRoot())
            {
                bool found = _Lst.ContainsKey(key);
                item = found ? (T)_Lst[key] : default(T);
                return found;
            }
        }

        /// <summary>
        /// A missing key goes first to FirstChanceResolveGet, whose answer is added when the args
        /// ask it; otherwise it throws NotExistsException when ThrowIfNotExistOnGet is set, else
        /// gives default.
        /// </summary>
        public T Get(TKey key)
        {
            T item;
            if (TryGet(key, out item))
                return item;
            ResolveGetCollectionEventHandler<T> resolve = FirstChanceResolveGet;
            if (resolve != null)
            {
                var args = new ResolveGetCollectionEventArgs(key);
                item = resolve(this, args);
                // A null answer falls through as if no handler were attached. When T is a value
                // type, this check is always true.
                if (item != null)
                {
                    // The resolved item is added through the overridable Add(T), under its own key
                    // from GetKey, which need not equal the key that was asked for.
                    if (args.AddReturn)
                        Add(item);
                    return item;
                }
            }
            if (ThrowIfNotExistOnGet)
                throw new NotExistsException(key);
            return default(T);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new Enumerator<T, TKey>(_Lst, _keys);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        List<T> Items()
        {
            // Copies the items in key order while holding the lock, so callers can walk the copy
            // while others change the collection.
            lock (SyncRoot())
                return _keys.Select(k => (T)_Lst[k]).ToList();
        }

        public ICollection Keys()
        {
            lock (SyncRoot())
                return new List<TKey>(_keys);
        }

        public ICollection Values()
        {
            return Items();
        }

        internal void CopyValues(T[] array, int index)
        {
            // array needs room for Count items starting at index, or List.CopyTo throws.
            Items().CopyTo(array, index);
        }

        public bool IsSynchronized()
        {
            return _Lst.IsSynchronized;
        }

        public object SyncRoot()
        {
            return _Lst.SyncRoot;
        }
        #endregion

        #region Write
        /// <summary>
        /// Adds the item under its key. When the key is already held, the stored item is returned
        /// and nothing changes.
        /// </summary>
        public virtual T Add(T item)
        {
            return Add(GetKey(item), item);
        }

        /// <summary>
        /// The key is used as given and is not compared with GetKey(item).
        /// </summary>
        public T Add(TKey key, T item)
        {
            int index;
            lock (SyncRoot())
            {
                if (_Lst.ContainsKey(key))
                    return (T)_Lst[key];
                _Lst.Add(key, item);
                _keys.Add(key);
                // Position of the new key, read inside the lock. For example, adding to a
                // collection of 3 items reports index 3.
                index = _keys.Count - 1;
            }
            // Hooks and events run after the lock is released, so handlers run without holding it.
            Watch(item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            return item;
        }

        public virtual void AddList(IList<T> items)
        {
            foreach (T item in items)
                Add(GetKey(item), item);
        }

        bool Delete(TKey key)
        {
            object item;
            int index;
            lock (SyncRoot())
            {
                // IndexOf is a linear search over the keys. The position it finds is the index
                // reported in the Remove event.
                index = _keys.IndexOf(key);
                if (index < 0)
                    return false;
                item = _Lst[key];
                _Lst.Remove(key);
                _keys.RemoveAt(index);
            }
            Unwatch((T)item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            return true;
        }

        public virtual void Remove(T item)
        {
            // Remove and RemoveKey drop Delete's result, so a missing key is ignored. TryRemove
            // and TryRemoveKey return it.
            Delete(GetKey(item));
        }

        public virtual void RemoveKey(TKey key)
        {
            Delete(key);
        }

        public virtual bool TryRemove(T item)
        {
            return Delete(GetKey(item));
        }

        public virtual bool TryRemoveKey(TKey key)
        {
            return Delete(key);
        }

        /// <summary>
        /// Puts the item in place of the one stored under the same key, or adds it.
        /// </summary>
        public virtual void Update(T item)
        {
            TKey key = GetKey(item);
            object old;
            int index;
            lock (SyncRoot())
            {
                index = _keys.IndexOf(key);
                // The old item is read and replaced in one locked step, so the event reports the
                // item that was actually overwritten.
                old = index < 0 ? null : _Lst[key];
                if (index >= 0)
                    _Lst[key] = item;
            }
            if (index < 0)
            {
                // A missing key is added instead, which raises Add rather than Replace.
                Add(key, item);
                return;
            }
            Unwatch((T)old);
            Watch(item);
            // Carries the new item, the old item and the key's position. For example, updating the
            // item under the second key reports index 1.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, old, index));
        }

        public virtual void Clear()
        {
            // Items are copied before clearing so their PropertyChanged hooks can still be removed
            // afterwards.
            List<T> items = Items();
            lock (SyncRoot())
            {
                _Lst.Clear();
                _keys.Clear();
            }
            foreach (T item in items)
                Unwatch(item);
            // Reset carries no items, as that action requires.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public virtual void Dispose()
        {
            // Only unhooks item handlers. The items, keys and event subscribers all remain.
            foreach (T item in Items())
                Unwatch(item);
        }
        #endregion
    }
}
