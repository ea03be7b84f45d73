/*
 * Extension methods for TableCollection and ITableCollection: replaying collection-change events
 * through callbacks, detaching, cloning and copying a table, and set-style helpers that find,
 * remove or sync items by value or by key. The NotInList methods feed RemoveNotInList, which hands
 * its result to RemoveList. RefreshList builds on these by adding missing items first and then
 * removing everything outside the given list. The removal helpers turn their input into a list
 * before they change the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using nortenia.CollectionBase;
using System.Collections.Specialized;
using System.Linq;

namespace nortenia.Collections
{
    public static class HelperTable
    {


        [DebuggerStepThrough]
        public static void ApplyChange<T>(this NotifyCollectionChangedEventArgs e, Action<T> addAction = null, Action<T> delAction = null, Action resetAction = null)
        {
            // Replace runs the removal of the old items, then the addition of the new ones. Move does
            // nothing.
            switch (e.Action)
            {
                // An item of type T goes straight to addAction; any other item is read as a
                // sequence of T and each non-null element is passed on, so a List<T> of two items
                // in NewItems calls addAction twice.
                case NotifyCollectionChangedAction.Add:
                    if (addAction != null)
                        foreach (object newItem in e.NewItems)
                            if (newItem is T)
                                addAction((T)newItem);
                            else
                                foreach (var child in newItem as IEnumerable<T>)
                                    if (child != null)
                                        addAction(child);
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Remove:
                    if (delAction != null)
                        foreach (object oldItem in e.OldItems)
                            if (oldItem is T)
                                delAction((T)oldItem);
                            else
                                foreach (var child in oldItem as IEnumerable<T>)
                                    if (child != null)
                                        delAction(child);
                    // Jumping to the Add branch reuses its logic, so a Replace with no addAction
                    // only removes.
                    if (e.Action == NotifyCollectionChangedAction.Replace)
                        goto case NotifyCollectionChangedAction.Add;
                    break;

                case NotifyCollectionChangedAction.Reset:
                    if (resetAction != null)
                        resetAction();
                    break;

            }
        }

        /// <summary>
        /// The indexer is read twice, once to keep the value and once to remove it by value, so the
        /// key must be present.
        /// </summary>
        public static T Detach<T, TKey>(this TableCollection<T, TKey> source, TKey key)
        {
            var value = source[key];
            source.Remove(source[key]);
            return value;

        }

        /// <summary>
        /// Hashtable.Clone is shallow, so the clone holds the same key and value references as the
        /// source. A table not keyed by its objects also gets FieldExpression, so the clone derives
        /// keys the same way.
        /// </summary>
        public static TableCollection<T, TKey> Clone<T, TKey>(this TableCollection<T, TKey> source)
        {
            if (source.ObjectIsKey)
                return new TableCollection<T, TKey>((Hashtable)source._Lst.Clone());
            else
                return new TableCollection<T, TKey>(source.FieldExpression, (Hashtable)source._Lst.Clone());
        }

        public static void CopyTo<T, TKey>(this TableCollection<T, TKey> source, T[] array, int indexarray)
        {
            if (array == null)
                throw new ArgumentNullException("array", "Argument Array is null");
            if (array.Rank != 1)
                throw new ArgumentException("Arg_RankMultiDimNotSupported");
            if (indexarray < 0)
                throw new ArgumentOutOfRangeException("Argument Out Of Range");
            // For example, an array of length 10 with indexarray 7 leaves room for 3, so a table
            // of 4 entries throws here.
            if (array.Length - indexarray < source._Lst.Count)
                throw new ArgumentException("Array Too Small");

            source.CopyValues(array, indexarray);

        }


        /// <summary>
        /// Lazy: each source value is compared with Equals against the whole given list on
        /// enumeration, so cost grows with both sizes.
        /// </summary>
        public static IEnumerable<T> NotInList<T, TKey>(this ITableCollection<T, TKey> source, IEnumerable<T> items)
        {

            return from value in source
                   where !items.Any(x => x.Equals(value))
                   select value;
        }


        public static IEnumerable<TKey> NotInList<T, TKey>(this ITableCollection<T, TKey> source, IEnumerable<TKey> keys)
        {
            // Duplicate keys are skipped so the set holds each key once; lookups then take
            // constant time instead of scanning keys.
            Hashtable _hash = new Hashtable();
            foreach (var key in keys)
                if (!_hash.ContainsKey(key))
                {
                    _hash.Add(key, key);
                }

            foreach (var item in source)
                if (!_hash.ContainsKey(source.GetKey(item)))
                    yield return source.GetKey(item);
        }
        
        public static void RemoveList<T, TKey>(this ITableCollection<T, TKey> source, IEnumerable<TKey> keys)
        {
            // Keys not in the table are ignored rather than raising an error.
            List<TKey> list = keys.ToList();
            foreach (var key in list)
                if (source.ContainsKey(key))
                    source.RemoveKey(key);
        }

         
        
        public static void RemoveList<T, TKey>(this ITableCollection<T, TKey> source, IEnumerable<T> items)
        {
            List<T> list = items.ToList();
            foreach (var item in list)
                if (source.Contains(item))
                    source.Remove(item);
        }


        public static void RemoveNotInList<T, TKey>(this ITableCollection<T, TKey> source, IEnumerable<T> items)
        {
            // NotInList enumerates the source lazily, so it is copied to a list first; removing
            // while it was still being enumerated would change the table mid-iteration.
            List<T> list = source.NotInList<T, TKey>(items).ToList();
            source.RemoveList<T, TKey>(list);
        }
        
        
        public static void RemoveNotInList<T, TKey>(this ITableCollection<T, TKey> source, IEnumerable<TKey> keys)
        {
            List<TKey> list = source.NotInList<T, TKey>(keys).ToList();
            source.RemoveList<T, TKey>(list);
        }

        /// <summary>
        /// For a table {a, b} and items {b, c}, c is added, then a is removed, leaving {b, c}.
        /// </summary>
        public static void RefreshList<T, TKey>(this ITableCollection<T, TKey> source, IEnumerable<T> items)
        {
            List<T> list = items.ToList();
            foreach (var item in list)
                if (!source.Contains(item))
                    source.Add(item);
           source.RemoveNotInList<T, TKey>(list);
        }

        /// <summary>
        /// Each element is cast to T, so an element of another type throws when enumeration reaches
        /// it.
        /// </summary>
        public static IEnumerable<T> GetList<T>(this IEnumerable source)
        {
            foreach (T child in source)
                yield return child;
        }

        public static void AddRange<T,TKey>(this ITableCollection<T, TKey> source, params T[] items)
        {
            source.AddList(items.ToList());
        }
    }
}
