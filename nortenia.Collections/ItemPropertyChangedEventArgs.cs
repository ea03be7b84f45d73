/*
 * Event data carrying a changed property's name and its item; protected setters limit reassignment
 * to this class and subclasses.
 */
namespace nortenia.Collections
{
    using System;

    public class ItemPropertyChangedEventArgs<T, TKey> : EventArgs
    {
        public ItemPropertyChangedEventArgs(string propertyName, T item)
        {
            this.PropertyName = propertyName;
            this.Item = item;
        }

        public string PropertyName { get; protected set; }

        public T Item { get; protected set; }
    }
}
