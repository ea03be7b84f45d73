/*
 * Event data carrying the changed property's name and the item it belongs to; only derived classes
 * can reassign either value after construction.
 */
using System;

namespace nortenia.CollectionBase
{
    public class ItemPropertyChangedEventArgs<T> : EventArgs
    {
        public ItemPropertyChangedEventArgs(string propertyName, T item)
        {
            PropertyName = propertyName;
            Item = item;
        }

        public string PropertyName { get; protected set; }
        public T Item { get; protected set; }
    }
}
