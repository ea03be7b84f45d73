/*
 * Four named values with explicit integers, so stored or cast numbers stay stable.
 */
namespace nortenia.Editor.Configuration.Command
{
    public enum TypeChange
    {
        Add = 0,
        Remove = 1,
        Change = 2,
        AddItem = 3
    }
}
