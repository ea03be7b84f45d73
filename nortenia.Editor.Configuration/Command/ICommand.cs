/*
 * Contract for a reversible edit: Redo applies it, Undo reverts it.
 */
namespace nortenia.Editor.Configuration.Command
{
    public interface ICommand
    {
        void Redo();
        void Undo();
    }
}
