/*
 * Contract for one wizard step. Action hooks are set through write-only properties and run by the
 * matching Execute methods. The step holds a data source, name, title, description and error
 * state, raises change events, and is linked to its IWizardStory through SetStory.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace CommonInteractive.Wizard
{
	public interface IItemWizard
	{
		Action ActionAfterShowForPrevious { set; }

		Action ActionBeforeGoToNext { set; }

		Action ActionBeforeGoToPrevious { set; }

		Action ActionBeforeShowForNext { set; }

		Action ActionForValidate { set; }

		object DataSource { get; set; }

		void ExecuteActionBeforeGoToNext();

		void ExecuteActionBeforeGoToPrevious();

		void ExecuteActionValidate();

		void FinalizeWizard();

		bool Hide { get; set; }

		void Initialize();

		bool IsValid { get; }

		event PropertyChangedEventHandler PropertyChanged;

		void SetStory(IWizardStory story);

		bool InError { get; set; }

		bool Visible { get; set; }

		String Name { get; set; }

		void ExecuteActionBeforeShowForNext();

		void ExecuteActionAfterShowForPrevious();

		String Title { get; set; }

		/// <summary>
		/// Unlike the other hooks, this one can be read back, and it takes and returns a Boolean.
		/// </summary>
		Func<Boolean, Boolean> ActionIsValid { get; set; }

		String ErrorMessage { get; set; }

		String Description { get; set; }

		event InErrorEventHandler InErrorEventChanged;
	}

}
