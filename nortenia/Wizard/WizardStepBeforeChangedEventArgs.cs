/*
 * Event data raised before a wizard step changes. The index and the step are fixed when the data
 * is created, while handlers can write Cancel.
 */
namespace nortenia.Wizard
{
    using System;

    public class WizardStepBeforeChangedEventArgs : EventArgs
    {
        private int _index;
        private IItemWizard _current;
        /// <summary>
        /// Defaults to false because the constructor never sets it.
        /// </summary>
        private bool _cancel;

        public WizardStepBeforeChangedEventArgs(int index, IItemWizard current)
        {
            this.Index = index;
            this.Current = current;
        }

        public int Index
        {
            get => 
                this._index;
            private set => 
                this._index = value;
        }

        public IItemWizard Current
        {
            get => 
                this._current;
            private set => 
                this._current = value;
        }

        /// <summary>
        /// The only value a handler can change on this event data.
        /// </summary>
        public bool Cancel
        {
            get => 
                this._cancel;
            set => 
                this._cancel = value;
        }
    }
}
