using System.Collections;

namespace nortenia.Translate
{
    /// <summary>
    /// Leaf of the cache, mapping a key to its text; a second Set on the same key replaces the
    /// value.
    /// </summary>
    internal class Context : Hashtable
    {
        public string ContextName { get; set; }

        public void Set(string key, string value)
        {
            // The existence test runs outside the lock, so two first writers can both get here;
            // the indexer adds the key or replaces the value the other one stored.
            if (!ContainsKey(key))
            {
                lock (this.SyncRoot)
                    this[key] = value;
            }
            else
            {
                lock (SyncRoot)
                    this[key] = value;
            }
        }

        /// <summary>
        /// A missing key returns defaultValue; the stored value is cast back to string.
        /// </summary>
        internal string Get(string key, string defaultValue)
        {
            if (!ContainsKey(key))
                return defaultValue;
            return (string)this[key];
        }
    }
}
