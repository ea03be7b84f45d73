/*
 * Declares a disposable, enumerable collection of T that raises collection and property change
 * notifications and a first-chance get event.
 */
namespace nortenia.CollectionBase
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;

    public interface IEnumerableNotifier<T> : INotifyCollectionChanged, INotifyPropertyChanged, IEnumerable<T>, IEnumerable, IDisposable, IFirstChanceCollectionGet<T>
    {
        /// <summary>
        /// The time of the latest change, as reported by the implementer.
        /// </summary>
        DateTime LastChange { get; }
    }
}
