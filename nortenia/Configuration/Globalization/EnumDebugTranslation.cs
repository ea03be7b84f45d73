/*
 * Selects what a provider does when a translation cannot be found.
 */
namespace nortenia.Configuration.Globalization
{
    public enum EnumDebugTranslation
    {
        ThrowException,
        ReplaceDefaultValueAndTrace,
        ReturnKeyAndTrace
    }
}
