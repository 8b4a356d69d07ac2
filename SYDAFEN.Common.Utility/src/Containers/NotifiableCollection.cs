/*
 * A Collection<T> that reports every change through CollectionChanged and PropertyChanged. Each
 * overridden mutator first changes the list through the base class, then raises PropertyChanged
 * for "Count" (when the size changes) and "Item[]", then one CollectionChanged event.
 * CollectionChanged handlers run inside BlockReentrancy, which counts active notifications in a
 * shared SimpleMonitor that CheckReentrancy reads. Constructors copy the given items straight into
 * Items, so no events fire while the collection is built.
 */
namespace SYDAFEN.Common.Utility.Containers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;

    [Serializable()]
    public class NotifiableCollection<T> : Collection<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Property name raised whenever the number of items changes.
        /// </summary>
        private const string _COUNT_STRING = "Count";

        ////default indexer name
        private const string _INDEXER_NAME = "Item[]";

        ////used for disabling cascaded notifications
        private readonly SimpleMonitor _monitor = new SimpleMonitor();

        #region Constructors

        public NotifiableCollection()
        {
        }

        /// <summary>
        /// Wraps a fresh list sized to the input, not the caller's list, so later changes to either
        /// leave the other alone. A null list makes the base constructor throw
        /// ArgumentNullException before CopyFrom runs.
        /// </summary>
        public NotifiableCollection(List<T> list)
            : base(list != null ? new List<T>(list.Count) : list)
        {
            CopyFrom(list);
        }

        /// <summary>
        /// Null is rejected here explicitly, because the default base constructor would not catch
        /// it.
        /// </summary>
        public NotifiableCollection(IEnumerable<T> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            CopyFrom(collection);
        }

        #endregion

        #region events
        /// <summary>
        /// use this pattern to notify specific properties of an item have changed
        ////ex. collection[i].IsChecked = false; --> lets the consumer know the check May have changed
        /// </summary>
        public virtual event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// PropertyChanged event (per <see cref="INotifyPropertyChanged" />).
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region locking mechanisms

        /// <summary>
        /// Callers must dispose the returned monitor, normally through using, so the busy count
        /// falls again even if a handler throws.
        /// </summary>
        protected IDisposable BlockReentrancy()
        {
            _monitor.Enter();
            return _monitor;
        }

        /// <summary>
        /// Throws only while a CollectionChanged notification is in progress and more than one
        /// handler is subscribed; with a single handler, a change made from inside it is allowed.
        /// </summary>
        protected void CheckReentrancy()
        {
            if (_monitor.Busy)
            {
                ////the delegates must all be serving one invocation target each
                if ((CollectionChanged != null) && (CollectionChanged.GetInvocationList().Length > 1))
                {
                    throw new InvalidOperationException("Observable Collection Reentrancy NotAllowed");
                }
            }
        }

        #endregion

        #region protected region operations

        /// <summary>
        /// Reset carries no items, so listeners must read the whole collection again.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();

            OnPropertyChanged(_COUNT_STRING);
            OnPropertyChanged(_INDEXER_NAME);

            OnCollectionReset();
        }

        #endregion

        #region private helper region operations

        /// <summary>
        /// Adds straight to Items and bypasses InsertItem, so no event is raised for copied items.
        /// </summary>
        private void CopyFrom(IEnumerable<T> collection)
        {
            var items = Items;
            if ((collection != null) && (items != null))
            {
                foreach (var item in collection)
                {
                    items.Add(item);
                }
            }
        }

        #endregion

        #region item override methods
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);

            OnPropertyChanged(_COUNT_STRING);
            OnPropertyChanged(_INDEXER_NAME);
            OnCollectionChanged(NotifyCollectionChangedAction.Add, item, index);
        }

        public void Move(int oldIndex, int newIndex)
        {
            MoveItem(oldIndex, newIndex);
        }

        /// <summary>
        /// Uses the base remove and insert so no Remove or Add events fire, and skips "Count" since
        /// the size stays the same. newIndex applies after removal: moving index 0 to 2 in [A,B,C]
        /// gives [B,C,A].
        /// </summary>
        protected virtual void MoveItem(int oldIndex, int newIndex)
        {
            var removedItem = this[oldIndex];
            base.RemoveItem(oldIndex);
            base.InsertItem(newIndex, removedItem);

            OnPropertyChanged(_INDEXER_NAME);
            OnCollectionChanged(NotifyCollectionChangedAction.Move, removedItem, newIndex, oldIndex);
        }

        protected override void RemoveItem(int index)
        {
            // An out-of-range index is ignored: nothing is removed, nothing is raised and nothing
            // is thrown.
            if ((index >= 0) && (index < Count))
            {
                var removedItem = this[index];
                base.RemoveItem(index);

                OnPropertyChanged(_COUNT_STRING);
                OnPropertyChanged(_INDEXER_NAME);
                OnCollectionChanged(NotifyCollectionChangedAction.Remove, removedItem, index);
            }
        }

        /// <summary>
        /// Count stays the same, so only the indexer notification comes before Replace.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            var removedItem = this[index];
            base.SetItem(index, item);

            OnPropertyChanged(_INDEXER_NAME);
            OnCollectionChanged(NotifyCollectionChangedAction.Replace, removedItem, item, index);
        }
        #endregion

        #region onproperty changed override methods
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
            {
                // Handlers run while the monitor is busy, so CheckReentrancy can detect changes
                // made from inside a handler.
                using (BlockReentrancy())
                {
                    CollectionChanged(this, e);
                }
            }
        }

        protected void OnCollectionChanged(NotifyCollectionChangedAction action, object item, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, item, index));
        }

        protected void OnCollectionChanged(NotifyCollectionChangedAction action, object item, int index, int oldIndex)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, item, index, oldIndex));
        }

        /// <summary>
        /// This overload takes the old item first, but the event-args constructor expects the new
        /// item first, hence the swapped order in the call.
        /// </summary>
        protected void OnCollectionChanged(NotifyCollectionChangedAction action, object oldItem, object newItem, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, newItem, oldItem, index));
        }

        protected void OnCollectionReset()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region implementation based sub-class of IDisposable

        /// <summary>
        /// Counts nested Enter calls; Busy stays true until each Enter has been matched by a
        /// Dispose.
        /// </summary>
        [Serializable()]
        private class SimpleMonitor : IDisposable
        {
            private int _busyCount;
            public void Dispose()
            {
                _busyCount--;
            }

            public void Enter()
            {
                _busyCount++;
            }

            public bool Busy
            {
                get
                {
                    return _busyCount > 0;
                }
            }
        }
        #endregion

        #region explicit interface implementations

        /// <summary>
        /// Forwards to the public virtual event, so subscribers through the interface and through
        /// the class share one delegate list.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                PropertyChanged += value;
            }

            remove
            {
                PropertyChanged -= value;
            }
        }

        #endregion
    }

}
