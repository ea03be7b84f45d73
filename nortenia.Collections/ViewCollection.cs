using System;
using System.Linq.Expressions;
using nortenia.CollectionBase;



namespace nortenia.Collections
{

    /// <summary>
    /// A live view holding only the source items that pass the filter; writes are sent to the
    /// source list.
    /// </summary>
    public class ViewCollection<T, TKey> : TableCollection<T, TKey>
    {
        Monitoring _monitorFilter = new Monitoring();
        internal Expression<Func<T, bool>> ExpressionFilter;

        Func<T, bool> _filter;

        internal ViewCollection(ITableCollection<T, TKey> list, Expression<Func<T, bool>> filter)
        : base(list.FieldExpression)
        {
            _filter = filter.Compile();
            ExpressionFilter = filter;
            this.list = list;
            list.CollectionChanged += list_CollectionChanged;
            // Property changes test the item again, so an item can enter or leave the view without
            // being added or removed in the source.
            list.PropertyItemChanged += new ItemPropertyChangedEventHandler<T>(list_PropertyItemChanged);

            foreach (T item in list)
                if (_filter(item))
                    base.Add(item);
        }



        /// <summary> the method is synchron data and stop sinchronizer ieventing</summary>
        public override void Dispose()
        {
            base.Dispose();
            list.CollectionChanged -= list_CollectionChanged;
            list.PropertyItemChanged -= list_PropertyItemChanged;
        }

        ITableCollection<T, TKey> list;




        void list_PropertyItemChanged(object sender, ItemPropertyChangedEventArgs<T> e)
        {
            // The source lock keeps this from running in the middle of a refresh pass.
            lock (list.SyncRoot())
                RefreshItem(e.Item);
        }

        /// <summary>
        /// passes says whether the item passes the filter and held whether the view holds it; the
        /// view changes only when the two differ.
        /// </summary>
        private void RefreshItem(T item)
        {
            bool passes = _filter(item);
            bool held = ContainsKeyFrom(item);

            if (held)
            {
                if (!passes)
                    base.Remove(item);
            }
            else
                if (passes)
                    base.Add(item);
        }

        /// <summary>
        /// Refresh is synchronize all items whithr the list source
        /// </summary>
        public void Refresh()
        {
        // The flag is set to false before the lock is taken, so a Refresh that is already running
        // stops at its next item once this call gets the lock.
        _refreshing = false;
      
                // Holding the source lock keeps it from changing during the pass.
                lock (list.SyncRoot()) 
                {
                    _refreshing = true;
                    foreach (T item in list)
                    {
                        if (!_refreshing)
                            return;
                        RefreshItem(item);
                    }
                
            }
        }

        bool _refreshing=false;

        /// <summary>
        /// Items added to the source are added to the view as they arrive when they pass the filter.
        /// </summary>
        void list_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            HelperTable.ApplyChange<T>(e
                    , item =>
                    {
                        if (_filter(item)) base.Add(item);
                    }
                    , item =>
                    {
                        base.Remove(item);
                    }
                    , () => base.Clear());
        }




        #region IChildCollection Members

  

        public override T Add(T item)
        {
            return list.Add(item);
        }

        public override void AddList(System.Collections.Generic.IList<T> items)
        {
            list.AddList(items);
        }


        public override void Remove(T item)
        {
            list.Remove(item);

        }

        public override void RemoveKey(TKey key)
        {
            list.RemoveKey(key);
        }

        public override bool TryRemoveKey(TKey key)
        {
            return list.TryRemoveKey(key);
        }


        public override bool TryRemove(T item)
        {
            return list.TryRemove(item);
        }

        public override void Update(T item)
        {
            list.Update(item);
        }


		/// <summary>
		/// Each item is removed from the source, which then removes it from the view through the
		/// change event.
		/// </summary>
		public override void Clear()
		{
			foreach(T item in Values())
				list.Remove(item);
		}

		#endregion

		#region ViewTable members
		public Expression<Func<T, bool>> Filter
        {
            get
            {
                return this.ExpressionFilter;
            }
            set
            {
                // Setting the filter while a background refresh is running throws
                // InvalidOperationException.
                CheckReentrancy();
                _filter = value.Compile();
                this.ExpressionFilter = value;

                // The new filter is applied on a separate thread, so the view may still hold old
                // results when the setter returns.
                RefreshFilter();
            }
        }

		public void RefreshFilter()
		{
			CheckReentrancy();
			// The monitor is entered before the thread starts and stays busy until the pass ends,
			// so IsBusy and CheckReentrancy show whether a refresh is still running.
			IDisposable block = this.BlockReentrancy();
			Action pass=()=>
			{
				// Holding the source lock keeps it from changing during the pass.
				using (block)
				lock (list.SyncRoot())
					foreach (T item in list)
						RefreshItem(item);
				return;
			};
			System.Threading.Thread thread = new System.Threading.Thread(pass.Invoke);
			thread.Start();
		}


		protected IDisposable BlockReentrancy()
        {
            _monitorFilter.Enter();
            return this._monitorFilter;
        }

        public bool IsBusy
        {
            get { return this._monitorFilter.Busy; }
        }

        protected void CheckReentrancy()
        {
            if (_monitorFilter.Busy)
                throw new InvalidOperationException("DualFilterReentrancyNotAllowed");
        }
        #endregion
    }

}
