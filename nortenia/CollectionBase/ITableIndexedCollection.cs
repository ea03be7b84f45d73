/*
 * Declares a notifying collection of T with add, remove, update, contains and clear, non-generic
 * Keys and Values views, and synchronization access.
 */
namespace nortenia.CollectionBase
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;

    public interface ITableIndexedCollection<T> : IEnumerableNotifier<T>, INotifyCollectionChanged, INotifyPropertyChanged, IEnumerable<T>, IEnumerable, IDisposable, IFirstChanceCollectionGet<T>
    {
        void Clear();
        T Add(T item);
        void AddList(IList<T> items);
        bool Contains(T item);
        bool ContainsKeyFrom(T item);
        int Count { get; }
        /// <summary>
        /// IsSynchronized and SyncRoot are methods here, not properties as on ICollection.
        /// </summary>
        bool IsSynchronized();
        ICollection Keys();
        void Remove(T item);
        object SyncRoot();
        void Update(T item);
        ICollection Values();
        bool TryRemove(T item);

        string NameProperty { get; set; }
        /// <summary>
        /// A switch for the get path, left to the implementer.
        /// </summary>
        bool ThrowIfNotExistOnGet { get; set; }
    }
}
