/*
 * Declares a delegate type for parameterless factories that return an object.
 */
namespace nortenia.Helpers.Factories
{
    public delegate object CreateEventHandler();
}
