/*
 * A form container that holds a wizard story and a caption.
 */
namespace nortenia.Wizard
{
    using System.Windows.Forms;

    public interface IWizardFrm : IContainerControl
    {
        IWizardStory Story { get; set; }
        string Text { get; set; }
    }
}
