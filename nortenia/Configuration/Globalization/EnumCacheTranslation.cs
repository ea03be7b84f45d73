/*
 * Selects how much a translation miss loads from the store into the cache.
 */
namespace nortenia.Configuration.Globalization
{
    public enum EnumCacheTranslation
    {
        NoCache,
        Context,
        Culture,
        All
    }
}
