/*
 * Keeps a record of which items were added to or removed from the collection since tracking was
 * last reset, so callers can read what must be created, deleted or updated. Inserts pass through
 * InsertItem and AddAdded into the added list, and each item's PropertyChanged is subscribed.
 * Removals pass through RemoveItem and AddRemoved, which either cancel a pending add or record the
 * item as removed, flag it deleted and report its ids. OnItemPropertyChanged moves items between
 * the lists when their IsNew or IsDeleted changes. Placeholder items, and changes made while
 * Tracked is false, are not recorded.
 */
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Utility.Tracking
{
    [Serializable]
    public class SelfTrackingCollection<T> : NotifiableCollection<T>, ISelfTrackingCollection<T>
        where T : class, ISelfTracking
    {
        public SelfTrackingCollection()
        {
            // _tracked starts false, so this assignment runs the setter and turns tracking on
            // before any item exists.
            Tracked = true;
        }

        public SelfTrackingCollection(string property)
            : this()
        {
            // Property is the name passed to OnPropertyChanged whenever the tracked contents
            // change.
            Property = property;
        }

        /// <summary>
        /// Null while nothing is pending; RemoveFromAdded sets it back to null once it empties.
        /// </summary>
        private List<T> _added;

        private bool _isDeleted;

        private List<T> _removed;

        private bool _tracked;

        private Type _type;

        private bool _mustValidate;

        [XmlIgnore]
        public IDictionary<string, object> OriginalFields
        {
            get { throw new NotImplementedException(); }
        }

        [XmlIgnore]
        public virtual ICollection<ISelfTracking> SelfTrackingChildren => new System.Collections.ObjectModel.Collection<ISelfTracking>();

        /// <summary>
        /// Re-adding an item that is pending removal cancels that removal: it is taken out of
        /// _removed, its IsDeleted flag is cleared and it is subscribed again, so it appears in
        /// neither list.
        /// </summary>
        protected virtual void AddAdded(T item)
        {
            if (Tracked && !item.IsPlaceHolder)
            {
                if (_removed != null)
                {
                    if (!RemoveFromRemoved(item))
                    {
                        CreateAdded(item);
                    }
                    else
                    {
                        item.IsDeleted = false;
                        // Detaching before attaching keeps the handler from being attached twice
                        // for the same item.
                        item.PropertyChanged -= OnItemPropertyChanged;
                        item.PropertyChanged += OnItemPropertyChanged;
                    }
                }
                else
                {
                    CreateAdded(item);
                }
            }
        }

        /// <summary>
        /// Removing an item that is still pending as added only drops it from _added, so an add
        /// followed by a remove leaves no trace in either list.
        /// </summary>
        protected virtual void AddRemoved(T item)
        {
            if (Tracked && !item.IsPlaceHolder)
            {
                if (_added != null)
                {
                    if (RemoveFromAdded(item))
                    {
                        return;
                    }

                    CreateRemoved(item);
                }
                else
                {
                    CreateRemoved(item);
                }
            }
        }

        private void CreateAdded(T item)
        {
            if (_added == null)
            {
                _added = new List<T>();
            }
            if (!_added.Contains(item))
            {
                _added.Add(item);
            }
            item.PropertyChanged -= OnItemPropertyChanged;
            item.PropertyChanged += OnItemPropertyChanged;
            // The collection notifies only for items that are not placeholders and whose own
            // Tracked is true.
            if (!item.IsPlaceHolder && item.Tracked)
            {
                OnPropertyChanged(Property);
            }
        }

        private void CreateRemoved(T item)
        {
            // The handler is detached for every removed item, so later changes on it no longer
            // reach this collection.
            item.PropertyChanged -= OnItemPropertyChanged;
            // Items with IsNew still true are dropped without entering _removed.
            if (Tracked && !item.IsPlaceHolder && !item.IsNew)
            {
                item.IsDeleted = true;
                SendIDeleted(item);
                if (_removed == null)
                {
                    _removed = new List<T>();
                }
                _removed.Add(item);
                OnPropertyChanged(Property);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            // Untracked or placeholder items are only subscribed, so a later IsNew change can
            // still record them through OnItemPropertyChanged.
            if (Tracked && !item.IsPlaceHolder)
            {
                AddAdded(item);
            }
            else
            {
                item.PropertyChanged += OnItemPropertyChanged;
            }
            base.InsertItem(index, item);
        }

        /// <summary>
        /// An IsNew change records the item as added; an IsDeleted change cancels a pending add or
        /// removes the item, which records it as removed.
        /// </summary>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Tracked)
            {
                var item = (T)sender;
                if (e.PropertyName == "IsNew")
                {
                    AddAdded(item);
                }
                if (e.PropertyName == "IsDeleted")
                {
                    if (RemoveFromAdded(item))
                    {
                        return;
                    }

                    Remove((T)sender);
                }
                OnPropertyChanged(Property);
            }
        }

        /// <summary>
        /// Returns true only when the item was pending as added. In that case it also removes the
        /// item from the collection, which re-enters RemoveItem, and reports the item's ids.
        /// </summary>
        private bool RemoveFromAdded(T item)
        {
            var removed = _added != null;
            if (removed)
            {
                removed = _added.Remove(item);
                if (!_added.Any())
                {
                    _added = null;
                }
                if (removed)
                {
                    Remove(item);
                    SendIDeleted(item);
                }
            }
            return removed;
        }

        private bool RemoveFromRemoved(T item)
        {
            var removed = _removed != null;
            if (removed)
            {
                removed = _removed.Remove(item);
                if (!_removed.Any())
                {
                    _removed = null;
                }
            }
            return removed;
        }

        /// <summary>
        /// Any exception, such as an out-of-range index, is swallowed and the collection stays as
        /// it was.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            try
            {
                var item = this[index];
                // AddRemoved can already remove the item through RemoveFromAdded. For example,
                // with 3 items, the nested call drops the count to 2, so the outer call skips
                // base.RemoveItem and does not remove a second item.
                var collectionCount = Count;
                if (Tracked)
                {
                    AddRemoved(item);
                }
                if (collectionCount == Count)
                {
                    base.RemoveItem(index);
                }
            }
            catch
            {
            }
        }

        private void SendIDeleted(T item)
        {
            // Only IdSelfTracking items report ids; other items report nothing.
            var idSelfTrackingItem = item as IdSelfTracking;
            if (idSelfTrackingItem != null)
            {
                idSelfTrackingItem.InstanceIds.ForEach(id => SelfTracking.IDeleted.IsDeleted(id));
            }
        }

        /// <summary>
        /// Add goes through InsertItem so the new item is tracked.
        /// </summary>
        public void Add(T item) => InsertItem(Count, item);

        public virtual void AddRange(IEnumerable<T> items)
        {
            items.ForEach(Add);
        }

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Added => (_added ?? new List<T>()).Cast<ISelfTracking>();

        /// <summary>
        /// Each item is removed one by one, so each one is tracked as removed.
        /// </summary>
        public virtual void Clear()
        {
            if (this.Any())
            {
                RemoveRange(0, Count);
            }
        }

        /// <summary>
        /// Items that convert from placeholder are recorded as added; the result is true if at
        /// least one converted.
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
                    {
                        converted = true;
                    }
                }
            });
            return converted;
        }

        /// <summary>
        /// Only added items whose IsNew is still true count as created.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<ISelfTracking> Created => _added == null ? new List<ISelfTracking>() : _added.Where(item => item.IsNew).Cast<ISelfTracking>();

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Deleted => Removed;

        [XmlIgnore]
        public virtual bool HasAdded => _added != null && _added.Any(added => !added.IsPlaceHolder);

        [XmlIgnore]
        public virtual bool HasCreated => _added != null && _added.Any(item => item.IsNew);

        /// <summary>
        /// A removed item counts when it is flagged deleted or reports deleted items of its own.
        /// </summary>
        [XmlIgnore]
        public bool HasDeleted => _removed != null && _removed.Any(removed => removed.IsDeleted || removed.HasDeleted);

        [XmlIgnore]
        public virtual bool HasDirty => this.Any(item => item.IsDirty);

        [XmlIgnore]
        public virtual bool HasRemoved => _removed != null && _removed.Any();

        [XmlIgnore]
        public bool HasUpdated => HasDirty;

        [XmlIgnore]
        public bool HasUpdatedFields => false;

        /// <summary>
        /// Inserting the reversed items each at the same index keeps their order: for [a, b] at 0,
        /// b goes in first, then a lands before it.
        /// </summary>
        public virtual void InsertRange(int index, IEnumerable<T> items) => items.Reverse().ForEach(item => InsertItem(index, item));

        [XmlIgnore]
        public bool IsCollection => true;

        [XmlIgnore]
        public bool IsDeleted
        {
            get => _isDeleted;
            set
            {
                _isDeleted = value;
                // Setting true removes every item, and each is tracked as removed; setting false
                // does not bring them back.
                if (_isDeleted)
                {
                    RemoveRange(0, Count);
                }
            }
        }

        [XmlIgnore]
        public virtual bool IsDirty => MustSave;

        [XmlIgnore]
        public virtual bool IsNew
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool IsPlaceHolder
        {
            get => false;
            set { }
        }

        [XmlIgnore]
        public bool IsReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// The expression reduces to HasDeleted or HasCreated or any non-null item needing a save.
        /// </summary>
        [XmlIgnore]
        public virtual bool MustSave => !HasDeleted && !HasCreated && this.Any(item => item != null && item.MustSave) ||
                                        HasDeleted || HasCreated;

        [XmlIgnore]
        public virtual bool MustValidate
        {
            get => _mustValidate || this.Any(item => item != null && item.MustValidate);
            set => _mustValidate = value;
        }

        [XmlIgnore]
        public string Property { get; set; }

        public bool Remove(T item)
        {
            var index = IndexOf(item);
            if (index < 0) return true;
            var result = this.Any(val => val == item);
            RemoveItem(index);
            return result;
        }

        public virtual int RemoveAll(Predicate<T> match)
        {
            // The matches are copied to a list first, so the collection is not changed while it is
            // being enumerated.
            var matches = this.Where(item => match(item)).ToList();
            matches.ForEach(matched => Remove(matched));
            return matches.Count;
        }

        public void RemoveFromDeleted(IEnumerable<T> items)
        {
            // Tracking is off while pending removals are dropped, and it is switched on afterwards
            // whatever it was before.
            TrackingOff();
            items.ForEach(item => { if (_removed != null && item != null && _removed.Contains(item)) _removed.Remove(item); });
            TrackingOn();
        }

        public virtual void RemoveRange(int index, int count)
        {
            // The same index is removed each time because later items shift down after each
            // removal.
            for (var i = 0; i < count; i++)
                RemoveItem(index);
        }

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Removed => (_removed ?? new List<T>()).Cast<ISelfTracking>();

        public void ReplaceWith(ISelfTrackingCollection<T> collection)
        {
            // Clear records the old items as removed, ResetTracking discards that record, and the
            // new items are added untracked, so the result looks unchanged until further edits.
            Clear();
            ResetTracking();
            TrackingOff();
            collection.ForEach(Add);
            TrackingOn();
        }

        /// <summary>
        /// Clears this collection's lists and flag, then calls ResetTracking on each item.
        /// ResetTrackingForMe below does the same but calls ResetTrackingForMe on each item.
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

        /// <summary>
        /// Sums the three counts; for example, 1 deleted, 2 created and 3 updated items give 6.
        /// </summary>
        [XmlIgnore]
        public int SaveCount => Deleted.Count() + Created.Count() + Updated.Count();

        public bool ItemInTreeMustValidate()
        {
            // True when this collection must validate or any item's own tree must validate.
            return MustValidate || this.Any(child => child.ItemInTreeMustValidate());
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
            get => _tracked;
            set
            {
                // An unchanged value returns early, so the items are not touched.
                if (_tracked == value)
                {
                    return;
                }
                else
                {
                    _tracked = value;
                    this.ForEach(item => item.Tracked = value);
                }
            }
        }

        public bool TrackingOff()
        {
            // Returns the previous state so the caller can tell whether tracking was on before.
            var isTracked = Tracked;
            Tracked = false;
            return isTracked;
        }

        public void TrackingOn()
        {
            Tracked = true;
        }

        /// <summary>
        /// The type is cached in _type on the first read.
        /// </summary>
        [XmlIgnore]
        public virtual Type TrackingType => _type = _type ?? typeof(T);

        /// <summary>
        /// Updated holds dirty items that are neither new nor deleted, so they do not overlap
        /// Created or Deleted.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<ISelfTracking> Updated => this.Where(item => item.IsDirty && (!item.IsNew && !item.IsDeleted)).Cast<ISelfTracking>();

        [XmlIgnore]
        public IDictionary<string, object> UpdatedFields => new Dictionary<string, object>();
    }
}
