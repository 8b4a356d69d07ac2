/*
 * Holds self-tracking items and records which items were added and removed since tracking was last
 * reset, so callers can find what to create, update and delete. Every insertion passes through
 * InsertItem and every removal through RemoveItem. While Tracked is true these call AddAdded and
 * AddRemoved, which keep _added and _removed apart: removing an item still on the added list only
 * drops that record, and re-adding a removed item takes it off the removed list. Handlers on each
 * item's PropertyChanged react when IsNew or IsDeleted changes, and TrackingOff and TrackingOn
 * bracket changes that must not be recorded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Utility.Tracking
{
    [Serializable]
    public class SelfTrackingCollection<T> : NotifiableCollection<T>, ISelfTrackingCollection<T> where T : class, ISelfTracking
    {
        #region Fields

        private List<T> _added;
        private bool _isDeleted;
        private List<T> _removed;
        private bool _tracked;
        private Type _type;

        #endregion

        #region Constructors

        /// <summary>
        /// Because _tracked starts false, this assignment does run the setter, but there are no
        /// items yet to pass the value to.
        /// </summary>
        public SelfTrackingCollection()
        {
            Tracked = true;
        }

        public SelfTrackingCollection(string property) : this()
        {
            Property = property;
        }

        #endregion

        #region ISelfTrackingCollection Members

        [XmlIgnore]
        public IDictionary<string, object> OriginalFields
        {
            get { throw new NotImplementedException(); }
        }

        [XmlIgnore]
        public virtual ICollection<ISelfTracking> SelfTrackingChildren
        {
            get { return new Collection<ISelfTracking>(); }
        }

        /// <summary>
        /// Appends through InsertItem, so the item is recorded as added when tracking is on.
        /// </summary>
        public void Add(T item)
        {
            InsertItem(Count, item);
        }


        /// <summary>
        /// removes the matching items and returns how many were removed
        /// </summary>
        /// <param name="match"></param>
        /// <remarks>the items will be placed on the removed list if tracking</remarks>
        /// <returns></returns>
        public virtual int RemoveAll(Predicate<T> match)
        {
            // Matches are copied to a list first, because removing items while enumerating the
            // collection itself would change it mid-loop.
            var itemsRemove = this.Where(item => match(item)).ToList();
            itemsRemove.ForEach(matched => Remove(matched));
            return itemsRemove.Count;
        }

        /// <summary>
        /// Add the list of items to the end of the collection.
        /// </summary>
        /// <param name="items"></param>
        public virtual void AddRange(IEnumerable<T> items)
        {
            items.ForEach(Add);
        }

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Added
        {
            get { return (_added ?? new List<T>()).Cast<ISelfTracking>(); }
        }

        public virtual void Clear()
        {
            // Goes through RemoveRange so each item passes through RemoveItem and, while tracking,
            // is recorded as removed.
            if (this.Any())
                RemoveRange(0, Count);
        }

        /// <summary>
        /// Asks each item to turn itself from placeholder into new, and records each item that does
        /// as added. Returns true if at least one item converted.
        /// </summary>
        public bool ConvertPlaceHolderToNew()
        {
            var converted = false;

            this.ForEach(item =>
                             {
                                 if (item.ConvertPlaceHolderToNew())
                                 {
                                     AddAdded(item); 
                                     if (!converted)
                                         converted = true;
                                 }
                             });

            return converted;
        }


        [XmlIgnore]
        public IEnumerable<ISelfTracking> Created
        {
            get
            {
                return _added == null ? new List<ISelfTracking>() : _added.Where(item => item.IsNew).Cast<ISelfTracking>();
            }
        }

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Deleted
        {
            get { return Removed; }
        }

        [XmlIgnore]
        public virtual bool HasAdded
        {
            get
            {
                return _added == null ? false : _added.Any(added => !added.IsPlaceHolder);
            }
        }

        [XmlIgnore]
        public virtual bool HasCreated
        {
            get
            {
                return _added == null ? false : _added.Any(item => item.IsNew);
            }
        }

        [XmlIgnore]
        public bool HasDeleted
        {
            // True if any removed item is itself deleted or reports deleted items of its own.
            get { return _removed == null ? false : _removed.Any(removed => removed.IsDeleted || removed.HasDeleted); }
        }

        [XmlIgnore]
        public virtual bool HasDirty
        {
            get
            {
                return this.Any(item => item.IsDirty);
            }
        }

        [XmlIgnore]
        public virtual bool HasRemoved
        {
            get { return _removed != null && _removed.Any(); }
        }

        [XmlIgnore]
        public bool HasUpdated
        {
            get { return HasDirty; }
        }

        [XmlIgnore]
        public bool HasUpdatedFields
        {
            get { return false; }
        }

        /// <summary>
        /// Example: inserting [a, b] at index 2 inserts b at 2, then a at 2, which leaves a at 2
        /// and b at 3.
        /// </summary>
        public virtual void InsertRange(int index, IEnumerable<T> items)
        {
            //reverse the items to make sure that they sequence put in under the index
            items.Reverse().ForEach(item => InsertItem(index, item));
        }

        [XmlIgnore]
        public bool IsCollection
        {
            get { return true; }
        }

        [XmlIgnore]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            // Setting true removes every item through RemoveRange, so while tracking each non-new
            // item is marked deleted and put on the removed list. Setting false removes nothing
            // and brings no item back.
            set
            {
                _isDeleted = value;
                if (_isDeleted)
                {
                    //make sure the item sends a Deleted to all items
                    RemoveRange(0, Count);
                }
            }
        }

        [XmlIgnore]
        public virtual bool IsDirty
        {
            get { return MustSave; }
        }

        [XmlIgnore]
        public virtual bool IsNew { get; set; }

        [XmlIgnore]
        public bool IsPlaceHolder
        {
            get { return false; }
            set { }
        }

        [XmlIgnore]
        public bool IsReadOnly { get; set; }

        [XmlIgnore]
        public virtual bool MustSave
        {
            get
            {
                var mustSave = HasDeleted || HasCreated ||
                    this.Any(item => item != null && item.MustSave);
                return mustSave;
            }
        }

        private bool _mustValidate;

        [XmlIgnore]
        public virtual bool MustValidate
        {
            get { 
                return _mustValidate ? true : this.Any(item => item != null && item.MustValidate); 
            }
            set { _mustValidate = value; }
        }

        /// <summary>
        /// if we are a collection of strings for example, then we need a property to signal on
        /// </summary>
        [XmlIgnore]
        public string Property { get; set; }

        /// <summary>
        /// Removes through RemoveItem so tracking applies. Also returns true when the item is not
        /// in the collection.
        /// </summary>
        public bool Remove(T item)
        {
            var i = IndexOf(item);

            if (i < 0)
                return true;

            var itemfound = this.Any(val => val == item);

            RemoveItem(i);

            return itemfound;
        }


        /// <summary>
        /// Takes items off the removed list with tracking switched off around the loop, then
        /// switches tracking on.
        /// </summary>
        public void RemoveFromDeleted(IEnumerable<T> items)
        {
            TrackingOff();
            items.ForEach(item =>
                              {
                                  if (_removed != null && item != null && _removed.Contains(item))
                                      _removed.Remove(item);
                              });
            TrackingOn();
        }

        /// <summary>
        /// Removes at the same index each time, because every removal shifts the next item into
        /// that slot. Example: RemoveRange(1, 2) on a, b, c, d removes b, then c.
        /// </summary>
        public virtual void RemoveRange(int index, int count)
        {
            for (var i = 0; i < count; i++)
                RemoveItem(index);
        }

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Removed
        {
            get { return (_removed ?? new List<T>()).Cast<ISelfTracking>(); }
        }

        /// <summary>
        /// The order matters. Clear runs while tracking, so the old items are recorded as removed,
        /// and ResetTracking then discards those records. The new items are added with tracking
        /// off, so none is recorded as added. TrackingOn then sets Tracked on every new item.
        /// </summary>
        public void ReplaceWith(ISelfTrackingCollection<T> collection)
        {
            Clear();
            ResetTracking();
            TrackingOff();
            collection.ForEach(Add);
            TrackingOn();
        }

        /// <summary>
        /// Clears the added and removed records and the deleted flag, then resets each current
        /// item; items already removed are not visited.
        /// </summary>
        public virtual void ResetTracking()
        {
            _removed = null;
            _added = null;
            _isDeleted = false;
            this.ForEach(item => item.ResetTracking());
        }

        public virtual void ResetTrackingForMe()
        {
            _removed = null;
            _added = null;
            _isDeleted = false;
            this.ForEach(item => item.ResetTrackingForMe());
        }

        public virtual void ResetTrackingForNew()
        {
            throw new NotImplementedException();
        }

        [XmlIgnore]
        public int SaveCount
        {
            // Created counts only added items that are new, and Updated skips new items, so no
            // item is counted under both.
            get { return Deleted.Count() + Created.Count() + Updated.Count(); }
        }


        #endregion

        #region ISelfTracking Members

        public bool ItemInTreeMustValidate()
        {
            return !MustValidate ? this.Any(child => child.ItemInTreeMustValidate()) : true;
        }

        public virtual void SetTreeMustValidate(bool mustValidate)
        {
            MustValidate = mustValidate;
            this.ForEach(item => item.SetTreeMustValidate(mustValidate));
        }

        public void SetObjectDirty(ISelfTracking value)
        {
            throw new NotImplementedException();
        }

        public void SetDirty<T1>(string propertyName, T1 value)
        {
            throw new NotImplementedException();
        }

        [XmlIgnore]
        public virtual bool Tracked
        {
            get { return _tracked; }
            set
            {
                // An unchanged value returns early, which also keeps the push down to items from
                // repeating.
                if (_tracked == value) 
                    return;

                _tracked = value;

                //recursive call, but only to fix the problem of tracked children of 
                //an empty collection of non-tracking children - also does not re-call 
                //the parent or themselves
                this.ForEach(item => item.Tracked = value);
            }
        }

        /// <summary>
        /// Returns the earlier value so a caller can tell what it was; TrackingOn always sets true.
        /// </summary>
        public bool TrackingOff()
        {
            var oldTrackedValue = Tracked;
            Tracked = false;
            return oldTrackedValue;
        }

        public void TrackingOn()
        {
            Tracked = true;
        }

        [XmlIgnore]
        public virtual Type TrackingType
        {
            get { return _type ?? (_type = typeof(T)); }
        }

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Updated
        {
            get
            {
                var items =
                    this.Where(item => item.IsDirty && !item.IsNew && !item.IsDeleted)
                        .Cast<ISelfTracking>();
                return items;
            }
        }

        [XmlIgnore]
        public IDictionary<string, object> UpdatedFields
        {
            get { return new Dictionary<string, object>(); }
        }

        #endregion
        #region Non-Interface Methods
        
        /// <summary>
        /// add an item to the added collection if tracking
        /// </summary>
        /// <param name="item"></param>
        protected virtual void AddAdded(T item)
        {
            // Does nothing when not tracking or for placeholders. If the item is on the removed
            // list, it is taken off, undeleted and resubscribed instead of being recorded as
            // added, so re-adding a removed item cancels its removal.
            if (Tracked == false || item.IsPlaceHolder) 
                return;

            //if you add an item back in, make sure it is removed from the removed
            if (_removed != null)
            {
                if (RemoveFromRemoved(item) == false)
                    CreateAdded(item);
                else
                {
                    item.IsDeleted = false;
                    // Unsubscribing first leaves exactly one handler even if the item was already
                    // subscribed.
                    item.PropertyChanged -= OnItemPropertyChanged;
                    item.PropertyChanged += OnItemPropertyChanged;
                }
            }
            else
            {
                CreateAdded(item);
            }
        }

        /// <summary>
        /// add an item to the removed collection if tracking
        /// </summary>
        /// <param name="item"></param>
        protected virtual void AddRemoved(T item)
        {
            if (Tracked == false || item.IsPlaceHolder) 
                return;


            // An item still on the added list only loses that record through RemoveFromAdded, and
            // nothing is recorded as removed. Otherwise CreateRemoved records the removal.
            if (_added != null)
            {
                //if the item is in the added and its deleted, just remove it from the added
                if (RemoveFromAdded(item)) 
                    return;

                CreateRemoved(item);
            }
            else
            {
                CreateRemoved(item);
            }
        }

        private void CreateAdded(T item)
        {
            if (_added == null)
                _added = new List<T>();
            // Listed once even if it is added twice; unsubscribing before subscribing keeps one
            // handler on each item.
            if (!_added.Contains(item))
                _added.Add(item);

            item.PropertyChanged -= OnItemPropertyChanged;
            item.PropertyChanged += OnItemPropertyChanged;

            if (item.IsPlaceHolder == false && item.Tracked)
                OnPropertyChanged(Property);
        }

        private void CreateRemoved(T item)
        {
            // Unsubscribing before IsDeleted is set keeps that change from coming back through
            // OnItemPropertyChanged and removing the item again. New and placeholder items then
            // leave with no record.
            item.PropertyChanged -= OnItemPropertyChanged;
            
            if (!Tracked || item.IsPlaceHolder || item.IsNew)
                return;

            item.IsDeleted = true;
            SendIDeleted(item);

            if (_removed == null)
                _removed = new List<T>();
            _removed.Add(item);

            OnPropertyChanged(Property);
        }

        /// <summary>
        /// Tracked non-placeholder items are subscribed by AddAdded; others are subscribed here.
        /// The records are updated before the base insert.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (Tracked && !item.IsPlaceHolder)
                AddAdded(item);
            else
                item.PropertyChanged += OnItemPropertyChanged;

            base.InsertItem(index, item);
        }

        /// <summary>
        /// handle the case when the flag IsNew or IsDeleted where changed on the item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Tracked == false) 
                return;

            var item = (T)sender;

            if (e.PropertyName == "IsNew")
                AddAdded(item);

            if (e.PropertyName == "IsDeleted")
            {
                // An item that turned deleted while it is still on the added list loses that
                // record, and RemoveFromAdded also takes it out of the collection. Otherwise
                // Remove takes it out here, which records it as removed.
                if (RemoveFromAdded(item))
                    return;
 
                //tell the system to remove the item from the collection because it does not do it where it is set
                Remove((T) sender);
            }

            OnPropertyChanged(Property);
        }


        /// <summary>
        /// called from the OnItemPropertyChanged
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool RemoveFromAdded(T item)
        {
            // True only if the item was on the added list; a list that becomes empty is set back
            // to null. On a hit, Remove runs a nested RemoveItem. There AddRemoved no longer finds
            // the item on the added list, and CreateRemoved skips it if it is new, so it simply
            // leaves the collection.
            var removed = _added != null;
            if (removed)
            {
                removed = _added.Remove(item);
                if (!_added.Any())
                    _added = null;
                

                if (removed)
                {
                    Remove(item);
                    SendIDeleted(item);
                }
            }
            return removed;
        }

        /// <summary>
        /// remove the item from the deleted collection if making it undeleted
        /// </summary>
        private bool RemoveFromRemoved(T item)
        {
            var removed = _removed != null;
            if (removed)
            {
                removed = _removed.Remove(item);
                if (!_removed.Any())
                    _removed = null;
            }

            return removed;
        }


        /// <summary>
        /// The count taken before AddRemoved shows whether tracking already took the item out
        /// through RemoveFromAdded. Example: with 3 items, that nested removal leaves Count at 2,
        /// which differs from 3, so the base removal is skipped and no second item is removed. Any
        /// exception is caught and ignored.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            try
            {
                //check that the item still exists before removing it - whatever
                //is doing the refactoring needs to be revisited
                var item = this[index];

                //use the count to verify that the item was removed at the end
                var count = Count;

                if (Tracked)
                    AddRemoved(item);

                if (count == Count)
                    base.RemoveItem(index);
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Only IdSelfTracking items have ids to report; each of their InstanceIds is passed to
        /// SelfTracking.IDeleted.IsDeleted.
        /// </summary>
        private void SendIDeleted(T item)
        {
            var delItem = item as IdSelfTracking;
            if (delItem == null)
                return;

            delItem.InstanceIds.ForEach(id=>SelfTracking.IDeleted.IsDeleted(id));
        }

        #endregion
    }
}
