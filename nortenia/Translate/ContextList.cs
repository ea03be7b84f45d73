/*
 * Holds the cache level for one culture, mapping a context name to a Context of key/value strings.
 * Set creates a missing Context under a double-checked lock so that concurrent first writers share
 * one instance, then stores the pair in it. Get returns the default when either the context or the
 * key is absent.
 */
using System.Collections;

namespace nortenia.Translate
{
    internal class ContextList : Hashtable
    {
        public string Culture { get; set; }

        internal void Set(string context, string key, string value)
        {
            if (!ContainsKey(context))
            {
                Context collectionClef = null;

                lock (SyncRoot)
                {
                    // The context is re-tested under SyncRoot because another thread may have
                    // added it since the unlocked check, and Add would throw on the duplicate.
                    if (!ContainsKey(context))
                    {
                        collectionClef = new Context()
                        {
                            ContextName = context
                        };
                        Add(context, collectionClef);
                        collectionClef.Set(key, value);
                    }
                    else
                    {
                        collectionClef = (Context)this[context];
                        collectionClef.Set(key, value);
                    }
                }
            }
            else
            {
                Context collectionClef = (Context)this[context];
                collectionClef.Set(key, value);
            }
        }

        internal string Get(string context, string key, string defaultValue)
        {
            // A missing context is not created on read, so lookups leave the table unchanged.
            if (!ContainsKey(context))
                return defaultValue;
            Context collectionClef = (Context)this[context];
            return collectionClef.Get(key, defaultValue);
        }
    }
}
