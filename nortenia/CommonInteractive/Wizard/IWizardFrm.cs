/*
 * A container control that holds the IWizardStory it shows, along with its own Text.
 */
using System.Windows.Forms;

namespace CommonInteractive.Wizard
{
	public interface IWizardFrm : IContainerControl
	{
		IWizardStory Story { get; set; }

		new string Text { get; set; }
	}

}
