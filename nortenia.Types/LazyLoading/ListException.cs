/*
 * Gathers exceptions through Add and enumerates them in the order they were added. Its Message
 * puts each collected exception on its own line.
 */
namespace nortenia.Types.LazyLoading
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Several errors thrown as one; the message lists each of them.
    /// </summary>
    [Serializable]
    public class ListException : Exception, IEnumerable<Exception>
    {
        private readonly List<Exception> exceptions = new List<Exception>();

        public void Add(Exception exception)
        {
            this.exceptions.Add(exception);
        }

        public override string Message
        {
            // A FileNotFoundException contributes its message, a space and its FileName; any other
            // exception contributes its Message alone.
            get { return string.Join(Environment.NewLine, this.exceptions.Select(e => e is System.IO.FileNotFoundException f ? f.Message + " " + f.FileName : e.Message)); }
        }

        public IEnumerator<Exception> GetEnumerator()
        {
            return this.exceptions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator defers to the generic one, so both walk the same list.
            return this.GetEnumerator();
        }
    }
}
