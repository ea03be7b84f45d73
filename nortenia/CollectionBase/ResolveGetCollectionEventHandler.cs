/*
 * The handler returns a T for the key in its arguments.
 */
namespace nortenia.CollectionBase
{
    using System.Runtime.CompilerServices;

    public delegate T ResolveGetCollectionEventHandler<T>(object sender, ResolveGetCollectionEventArgs args);
}
