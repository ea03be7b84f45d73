/*
 * Describes an ordered set of wizard steps: adding steps, finding one by name, moving to the next
 * or previous step or resetting against a form, and events raised before and after a step change.
 */
namespace nortenia.Wizard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public interface IWizardStory
    {
        event PropertyChangedEventHandler PropertyChanged;

        event WizardStepAfterChangedEventHandler WizardStepAfterChanged;

        /// <summary>
        /// The arguments of this event carry a Cancel flag that handlers can set.
        /// </summary>
        event WizardStepBeforeChangedEventHandler WizardStepBeforeChanged;

        IItemWizard Add(IItemWizard item);
        IEnumerator<IItemWizard> GetEnumerator();
        IItemWizard GetItemWizard(string name);
        void Next(IWizardFrm form);
        void Previous(IWizardFrm form);
        void Reset(IWizardFrm form);
        IItemWizard Current { get; }
        string Description { get; }
        int Index { get; }
        string Title { get; }
        bool CanPrevious { get; }
        bool CanNext { get; }
        bool CanTerminate { get; }
    }
}
