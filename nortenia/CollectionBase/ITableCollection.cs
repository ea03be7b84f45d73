/*
 * Extends the indexed collection with operations keyed by TKey: add, get, try-get, contains, key
 * lookup and removal by key, plus an event for changes to an item's properties.
 */
namespace nortenia.CollectionBase
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq.Expressions;

    public interface ITableCollection<T, TKey> : ITableIndexedCollection<T>, IEnumerableNotifier<T>, INotifyCollectionChanged, INotifyPropertyChanged, IEnumerable<T>, IEnumerable, IDisposable, IFirstChanceCollectionGet<T>
    {
        event ItemPropertyChangedEventHandler<T> PropertyItemChanged;

        T Add(TKey key, T item);
        bool ContainsKey(TKey key);
        T Get(TKey key);
        TKey GetKey(T item);
        void RemoveKey(TKey key);
        bool TryGet(TKey key, out T item);
        bool TryRemoveKey(TKey key);

        /// <summary>
        /// An expression that maps an item to a TKey value, settable after creation.
        /// </summary>
        Expression<Func<T, TKey>> FieldExpression { get; set; }

        T this[TKey key] { get; }
    }
}
