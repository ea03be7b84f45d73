/*
 * Adding a section is removal run backwards: Undo calls the base Redo and Redo calls the base
 * Undo.
 */
using nortenia.Configuration;

namespace nortenia.Editor.Configuration.Command
{
    public class CommandAddSection : CommandRemoveSection, ICommand
    {
        public CommandAddSection(int index, IElementSection section) : base(index, section) { }

        public void Undo() { base.Redo(); }

        public void Redo() { base.Undo(); }
    }
}
