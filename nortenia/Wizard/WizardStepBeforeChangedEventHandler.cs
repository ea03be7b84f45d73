/*
 * The handler signature used by IWizardStory.WizardStepBeforeChanged.
 */
namespace nortenia.Wizard
{
    using System.Runtime.CompilerServices;

    public delegate void WizardStepBeforeChangedEventHandler(object sender, WizardStepBeforeChangedEventArgs e);
}
