/*
 * Contracts for keyed item collections. The base interface covers adding, removing, updating and
 * enumerating items. The generic one adds lookup, removal and detaching by a key of type TKey.
 */
namespace nortenia.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;


    public interface ITableIndexedCollection<T> : IEnumerableNotifier<T>
    {
         string NameProperty { get; set; }


        void Clear();

        T Add(T item);

        void AddRange(IList<T> items);

        bool Contains(T item);

        bool ContainsKeyFrom(T item);


        void CopyTo(T[] array, int indexarray);

        int Count { get; }

        bool IsSynchronized();


        ICollection Keys();

        void Remove(T item);


        object SyncRoot();

        void Update(T item);

        ICollection Values();

        bool TryRemove(T item);
    }

    /// <summary>
    /// TKey is the result type of FieldExpression, so each lookup by key is typed to match the
    /// member that expression selects.
    /// </summary>
    public interface ITableCollection<T, TKey> : ITableIndexedCollection<T>
    {
        Expression<Func<T, TKey>> FieldExpression { get; set; }

        TableCollection<T, TKey> Clone();

         bool ContainsKey(TKey key);


         T Detach(TKey key);

         T Get(TKey key);

         TKey GetKey(T item);

        /// <summary>
        /// The handler type is nested in the concrete TableCollection, so any implementation must
        /// expose that exact delegate.
        /// </summary>
        event TableCollection<T, TKey>.ItemPropertyChangedEventHandler PropertyItemChanged;

        void RemoveKey(TKey key);

        T this[TKey key] { get; }

        bool TryGet(TKey key, out T item);

        bool TryRemoveKey(TKey key);
    }

}
