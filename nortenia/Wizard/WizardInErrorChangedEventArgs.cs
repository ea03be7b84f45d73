/*
 * Event data reporting whether a wizard is now in error, with a message; both values are fixed at
 * construction.
 */
using System;

namespace nortenia.Wizard
{
    public class WizardInErrorChangedEventArgs : EventArgs
    {
        public WizardInErrorChangedEventArgs(bool inError, string message)
        {
            InError = inError;
            Message = message;
        }

        public bool InError { get; private set; }

        public string Message { get; private set; }
    }
}
