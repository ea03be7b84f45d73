/*
 * Declares the delegates for step-change and error-change events, and the story that orders wizard
 * steps. Items are added to the story, moved through with Next, Previous and Reset against an
 * IWizardFrm, and looked up by index, by name or by enumeration. CanNext, CanPrevious and
 * CanTerminate report which moves are open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommonInteractive.Wizard
{
	public delegate void WizardStepAfterChangedEventHandler(object sender, WizardStepAfterChangedEventArgs e);
	public delegate void WizardStepBeforeChangedEventHandler(object sender, WizardStepBeforeChangedEventArgs e);
	/// <summary>
	/// Matches IItemWizard.InErrorEventChanged; its arguments carry the error flag and a message.
	/// </summary>
	public delegate void InErrorEventHandler(System.Object sender, WizardInErrorChangedEventArgs e);

	public interface IWizardStory
	{
		event WizardStepAfterChangedEventHandler WizardStepAfterChanged;

		event WizardStepBeforeChangedEventHandler WizardStepBeforeChanged;

		IItemWizard Add(IItemWizard item);

		bool CanNext { get; }

		bool CanPrevious { get; }

		


		bool CanTerminate { get; }

		IItemWizard Current { get; }


		String Description { get; }
		IEnumerator<IItemWizard> GetEnumerator();
		IItemWizard GetItemWizard(String name);

		int Index { get; }

		void Next(IWizardFrm form);

		void Previous(IWizardFrm form);

		event PropertyChangedEventHandler PropertyChanged;

		String Title { get; }

		void Reset(IWizardFrm form);

	}
}
