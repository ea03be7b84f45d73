/*
 * The handler signature used by IItemWizard.InErrorEventChanged.
 */
namespace nortenia.Wizard
{
    using System.Runtime.CompilerServices;

    public delegate void InErrorEventHandler(object sender, WizardInErrorChangedEventArgs e);
}
