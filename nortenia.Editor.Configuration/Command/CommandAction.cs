using System;
using nortenia.Configuration;  
using System.Configuration;


namespace nortenia.Editor.Configuration.Command
{
    /// <summary>
    /// Wraps two delegates for the undo list; a null delegate makes that direction a no-op.
    /// </summary>
    public class CommandAction : ICommand
    {          
        IElementSection section;
        TypeChange typeChange;
        object instance;
        System.Action Redo_2;
        System.Action Undo_2;
        
        /// <summary>
        /// The section, change type and instance are kept but never used by Redo or Undo.
        /// </summary>
        public CommandAction(IElementSection section, TypeChange typeChange, object instance, System.Action Redo_2, System.Action Undo_2)
        {
            this.section = section;
            this.typeChange =  typeChange;
            this.instance = instance;
            this.Redo_2 = Redo_2;
            this.Undo_2 = Undo_2;
        }

        #region ICommand Membres

        public void Redo()
        {
            if (Redo_2 != null)
                Redo_2();
        }

        public void Undo()
        {
            if (Undo_2 != null)
                Undo_2();
        }

        #endregion
    }
}
