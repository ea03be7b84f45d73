/*
 * Undoable command whose redo and undo steps are caller-supplied delegates, either of which may be
 * null.
 */
using System;
using nortenia.Configuration;  
using System.Configuration;


namespace nortenia.Editor.Configuration.Command
{
    public class CommandAction : ICommand
    {          
        IElementSection section;
        TypeChange typeChange;
        object instance;
        System.Action redo;
        System.Action undo;
        
        /// <summary>
        /// Redo and Undo only invoke the stored delegates, so those delegates must capture all the
        /// state needed to reapply or revert the change.
        /// </summary>
        public CommandAction(IElementSection section, TypeChange typeChange, object instance, System.Action redo, System.Action undo)
        {
            this.section = section;
            this.typeChange =  typeChange;
            this.instance = instance;
            this.redo = redo;
            this.undo = undo;
        }

        #region ICommand Membres

        public void Redo()
        {
            // A null delegate makes this step do nothing.
            if (redo != null)
                redo();
        }

        public void Undo()
        {
            if (undo != null)
                undo();
        }

        #endregion
    }
}
