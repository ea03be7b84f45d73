/*
 * Holds the top level of the translation cache. It is keyed by culture name, and each entry holds
 * a ContextList, which in turn holds a Context of key/value strings. Rows read from the store,
 * with their Culture, Context, Clef and Value fields, reach the cache through the Add overloads.
 * Those overloads pass each row to Set, which builds any missing level on the way down. Get
 * descends the same three levels and returns the caller's default as soon as a level or the key is
 * absent.
 */
using System.Collections;
using System.Globalization;

namespace nortenia.Translate
{
    internal class CultureList : Hashtable
    {
        public void Set(CultureInfo culture, string context, string key, string value)
        {
            // CultureInfo.ToString() gives the culture name, such as "fr-FR", so entries added by
            // name and by CultureInfo share one key.
            this.Set(culture.ToString(), context, key, value);
        }

        /// <summary>
        /// Double-checked lock: the culture is re-tested under SyncRoot so two threads cannot both
        /// add it, which would make Add throw on the duplicate key; a thread that finds it added
        /// meanwhile stores its value in that culture.
        /// </summary>
        public void Set(string culture, string context, string key, string value)
        {
            // ToString() on a string returns the string itself, so the key is the culture name as
            // passed.
            if (!ContainsKey(culture.ToString()))
            {
                ContextList list;
                lock (SyncRoot)
                {
                    if (!ContainsKey(culture.ToString()))
                    {
                        list = new ContextList()
                        {
                            Culture = culture
                        };
                        Add(culture.ToString(), list);
                        list.Set(context, key, value);
                    }
                    else
                    {
                        list = (ContextList)this[culture.ToString()];
                        list.Set(context, key, value);
                    }
                }
            }
            else
            {
                ContextList list = (ContextList)this[culture.ToString()];
                list.Set(context, key, value);
            }
        }

        internal void Add(System.Collections.Generic.List<TranslateGet_Result> list)
        {
            // Rows are applied in list order, so a duplicate culture/context/key row replaces the
            // value stored by an earlier one.
            foreach (TranslateGet_Result item in list)
                Set(item.Culture, item.Context, item.Clef, item.Value);
        }

        internal void Add(TranslateGet_Result item)
        {
            Set(item.Culture, item.Context, item.Clef, item.Value);
        }

        internal string Get(CultureInfo culture, string context, string key, string defaultValue)
        {
            // An unknown culture returns the default without creating an entry.
            if (!ContainsKey(culture.ToString()))
                return defaultValue;
            ContextList list = (ContextList)this[culture.ToString()];
            return list.Get(context, key, defaultValue);
        }
    }
}
