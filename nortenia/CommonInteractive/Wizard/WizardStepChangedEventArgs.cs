/*
 * Event data for a wizard step change. Both classes carry an index and the current item, each set
 * once by the constructor, and the before-change class adds a Cancel flag.
 */
using System;

namespace CommonInteractive.Wizard
{
	public class WizardStepAfterChangedEventArgs : EventArgs
	{
		int _index;
		public int Index
		{
			get
			{
				return _index;
			}

			private set
			{
				_index = value;
			}
		}

		IItemWizard _current;
		public IItemWizard Current
		{
			get
			{
				return _current;
			}

			private set
			{
				_current = value;
			}
		}

		public WizardStepAfterChangedEventArgs(int index, IItemWizard current)
		{
			Index = index;
			Current = current;
		}
	}

	public class WizardStepBeforeChangedEventArgs : EventArgs
	{
		int _index;
		public int Index
		{
			get
			{
				return _index;
			}

			private set
			{
				_index = value;
			}
		}

		IItemWizard _current;
		public IItemWizard Current
		{
			get
			{
				return _current;
			}

			private set
			{
				_current = value;
			}
		}

		/// <summary>
		/// Cancel is the only member with a public setter, so it is the one value a handler can
		/// pass back to the code that raised the event; it starts as false.
		/// </summary>
		bool _cancel;
		public bool Cancel
		{
			get
			{
				return _cancel;
			}

			set
			{
				_cancel = value;
			}
		}


		public WizardStepBeforeChangedEventArgs(int index, IItemWizard current)
		{
			Index = index;
			Current = current;
		}
	}

}
