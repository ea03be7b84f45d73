/*
 * The handler signature used by IWizardStory.WizardStepAfterChanged.
 */
namespace nortenia.Wizard
{
    using System.Runtime.CompilerServices;

    public delegate void WizardStepAfterChangedEventHandler(object sender, WizardStepAfterChangedEventArgs e);
}
