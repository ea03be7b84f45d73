using System;
using System.Collections.ObjectModel;

namespace nortenia.Editor.Configuration.Messages
{
    /// <summary>
    /// A status message of the list it is shown in, with a button labelled Label that runs action.
    /// </summary>
    public class MessageText
    {
        public MessageText(ObservableCollection<MessageText> list, string text, TypeMessage type)
        {
            List = list;
            Text = text;
        }

        public ObservableCollection<MessageText> List { get; private set; }
        public string Text { get; set; }
        public string Label { get; set; }
        public int Line { get; set; }
        public Action action { get; set; }

        /// <summary>
        /// Runs the button's action, when there is one.
        /// </summary>
        public void Run()
        {
            if (action != null)
                action();
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// An error message; Line is the line of the file it refers to, 0 when none.
    /// </summary>
    public class MessageTextError : MessageText
    {
        public MessageTextError(ObservableCollection<MessageText> list, string text, TypeMessage type)
            : base(list, text, type)
        {
        }
    }
}
