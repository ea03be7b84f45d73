using System;
using nortenia.Configuration;

namespace nortenia.Editor.Configuration
{
    /// <summary>
    /// Event data naming the node an editor acted on.
    /// </summary>
    public class EditorEventArgs : EventArgs
    {
        public EditorEventArgs(IElementSection section)
        {
            Section = section;
        }

        public IElementSection Section { get; private set; }
    }
}
