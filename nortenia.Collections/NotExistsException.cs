/*
 * An exception whose message embeds the key's ToString, so the key must be non-null. The key is
 * also kept in Key.
 */
using System;

namespace nortenia.Collections
{
    [Serializable]
    public class NotExistsException : Exception
    {
        const string message = "the key {0} not found";
        public NotExistsException(object key): base(string.Format(message,key.ToString()))
        {
            Key = key;
        }

        public object Key { get; private set; }
    }
}
