using System.Collections.Generic;
using System.ComponentModel;

namespace nortenia.Editor.Configuration.Command
{
    /// <summary>
    /// Undo and redo history. Do records a command whose change has already been made; a new one
    /// empties the redo list.
    /// </summary>
    public class CommandManager : INotifyPropertyChanged
    {
        Stack<ICommand> undo = new Stack<ICommand>();
        Stack<ICommand> redo = new Stack<ICommand>();

        /// <summary>
        /// True while a command is replayed, so that the changes it makes are not recorded again.
        /// </summary>
        public static bool InUndo { get; private set; }

        public bool CanUndo { get { return undo.Count > 0; } }

        public bool CanRedo { get { return redo.Count > 0; } }

        public void Do(ICommand command)
        {
            undo.Push(command);
            redo.Clear();
            Datas.IsModified = true;
            Changed();
        }

        public void Undo()
        {
            if (!CanUndo)
                return;
            ICommand command = undo.Pop();
            Replay(command.Undo);
            redo.Push(command);
            Changed();
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            ICommand command = redo.Pop();
            Replay(command.Redo);
            undo.Push(command);
            Changed();
        }

        /// <summary>
        /// Called once a file is loaded or saved, when it holds no change.
        /// </summary>
        public void Clear()
        {
            undo.Clear();
            redo.Clear();
            Datas.IsModified = false;
            Changed();
        }

        private static void Replay(System.Action action)
        {
            InUndo = true;
            try
            {
                action();
                Datas.IsModified = true;
            }
            finally
            {
                InUndo = false;
            }
        }

        private void Changed()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("CanUndo"));
                PropertyChanged(this, new PropertyChangedEventArgs("CanRedo"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
