/*
 * Walks the keys in bucketkey in list order and yields, for each key, the value the hashtable
 * holds under it, cast to T.
 */
using System.Collections;
using System.Collections.Generic;

namespace nortenia.Collections
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Enumerator<T, TKey> : IEnumerator<T>
    {
        
        Hashtable hashtable;

        public Enumerator(Hashtable hashtable, List<TKey> bucketkey)
        {
           
            this.hashtable=hashtable;
            this.bucketkey = bucketkey;
            this.bucket = 0;
        }

        T _current;

        int bucket;

        /// <summary>
        /// Key count captured by Reset; the walk stops when bucket reaches it.
        /// </summary>
        int lenght;

        TKey currentKey;

        List<TKey> bucketkey = new List<TKey>();

        public virtual bool MoveNext()
        {
            // The count is read only on the first move, so keys added later stay unseen until
            // Dispose sets bucket back to 0.
            if(bucket==0)
                this.Reset();
            while (bucket < lenght)
            {
                currentKey = bucketkey[bucket];

                // A null key ends the walk, even when keys remain after it.
                if (currentKey == null)
                    return false;
                _current = (T)hashtable[currentKey];
                bucket++;
           
                return true;
            }
            return false;
        }

        public virtual void Reset()
        {
            lenght = bucketkey.Count;
        }


        public virtual T Current
        {
            get
            {

                return _current;
            }
        }


        object IEnumerator.Current
        {
            get 
            { 
                return _current; 
            }
        }
 

        public void Dispose()
        {
            this.bucket = 0;
        }
    }

    
}
