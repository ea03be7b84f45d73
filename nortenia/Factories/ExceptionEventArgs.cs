/*
 * Event data holding an exception and two flags, Clear and Break, that handlers may set; the class
 * itself acts on none of them.
 */
using System;

namespace nortenia.Factories
{
    public class ExceptionEventArgs : EventArgs
    {
        private Exception _exception;
        private bool _clear, _break;

        public Exception Exception { get { return _exception; } set { _exception = value; } }
        public bool Clear { get { return _clear; } set { _clear = value; } }
        public bool Break { get { return _break; } set { _break = value; } }
    }
}
