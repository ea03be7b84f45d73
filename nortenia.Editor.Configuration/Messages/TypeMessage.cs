/*
 * Two message kinds: informational or error.
 */
namespace nortenia.Editor.Configuration.Messages
{
    public enum TypeMessage
    {
        Information,
        Error
    }
}
