/*
 * Carries an error flag and a message, both fixed by the constructor because their setters are
 * private.
 */
using System;

namespace CommonInteractive.Wizard
{
	public class WizardInErrorChangedEventArgs : EventArgs
	{

		private bool _inError;
		public bool InError { get { return _inError; } private set { _inError = value; } }

		private String _message;
		public String Message { get { return _message; } private set { _message = value; } }

		/// <summary>
		/// Any bool or string is accepted, null included; the constructor checks nothing.
		/// </summary>
		public WizardInErrorChangedEventArgs(bool inError, string message)
		{
			InError = inError;
			Message = message;
		}
	}
}
