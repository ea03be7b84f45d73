/*
 * Carries the key of a first-chance get request, together with a flag that handlers may change.
 */
namespace nortenia.CollectionBase
{
    using System;

    public class ResolveGetCollectionEventArgs : EventArgs
    {
        private bool _addReturn;
        private object _key;

        public ResolveGetCollectionEventArgs(object key)
        {
            // AddReturn starts true; only a handler can set it to false.
            this.AddReturn = true;
            this.Key = key;
        }

        public bool AddReturn
        {
            get => 
                this._addReturn;
            set => 
                this._addReturn = value;
        }

        public object Key
        {
            get => 
                this._key;
            // The key is fixed by the constructor.
            private set => 
                this._key = value;
        }
    }
}
