/*
 * Exposes one event whose handlers return a T for a requested key.
 */
namespace nortenia.CollectionBase
{
    public interface IFirstChanceCollectionGet<T>
    {
        event ResolveGetCollectionEventHandler<T> FirstChanceResolveGet;
    }
}
