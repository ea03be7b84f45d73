/*
 * Event data for a wizard step change that has taken place: the step index and the current step,
 * both set only by the constructor.
 */
namespace nortenia.Wizard
{
    using System;

    public class WizardStepAfterChangedEventArgs : EventArgs
    {
        private int _index;
        private IItemWizard _current;

        /// <summary>
        /// The setters are private, so handlers cannot change the values they receive.
        /// </summary>
        public WizardStepAfterChangedEventArgs(int index, IItemWizard current)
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
    }
}
