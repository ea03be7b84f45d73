/*
 * Declares the handler signature for item property changes, with typed arguments.
 */
namespace nortenia.CollectionBase
{
    using System.Runtime.CompilerServices;

    public delegate void ItemPropertyChangedEventHandler<T>(object sender, ItemPropertyChangedEventArgs<T> e);
}
