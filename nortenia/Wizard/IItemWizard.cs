/*
 * Describes one wizard step: its title, description, data source, visibility and error state, plus
 * callbacks that the Execute methods run around moving to the next or previous step, a validation
 * callback and a validity check.
 */
namespace nortenia.Wizard
{
    using System;
    using System.ComponentModel;

    public interface IItemWizard
    {
        event PropertyChangedEventHandler PropertyChanged;

        event InErrorEventHandler InErrorEventChanged;

        /// <summary>
        /// The navigation callbacks are write-only; they run through the matching Execute methods.
        /// </summary>
        Action ActionAfterShowForPrevious { set; }
        Action ActionBeforeGoToNext { set; }
        Action ActionBeforeGoToPrevious { set; }
        Action ActionBeforeShowForNext { set; }
        Action ActionForValidate { set; }
        /// <summary>
        /// Unlike the other callbacks, this one can also be read back, and it maps a bool to a
        /// bool.
        /// </summary>
        Func<bool, bool> ActionIsValid { get; set; }
        void ExecuteActionAfterShowForPrevious();
        void ExecuteActionBeforeGoToNext();
        void ExecuteActionBeforeGoToPrevious();
        void ExecuteActionBeforeShowForNext();
        void ExecuteActionValidate();
        void FinalizeWizard();
        void Initialize();
        /// <summary>
        /// Links the step to a story.
        /// </summary>
        void SetStory(IWizardStory story);

        object DataSource { get; set; }
        string Description { get; set; }
        string ErrorMessage { get; set; }
        bool Hide { get; set; }
        bool InError { get; set; }
        bool IsValid { get; }
        string Name { get; set; }
        string Title { get; set; }
        bool Visible { get; set; }
    }
}
