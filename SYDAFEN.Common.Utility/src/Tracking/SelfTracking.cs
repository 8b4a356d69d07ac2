/*
 * Tracks changes to an object graph: each instance records which scalar fields changed, along with
 * their original values, and which child tracking objects were created, updated or deleted, keyed
 * by the property that holds them. Setters in derived classes call Set, SetNotifiable or
 * SetObject, which compare old and new values, record the change through AddUpdatedField,
 * AddCreated, AddUpdated or AddDeleted, and raise PropertyChanged. SetObject subscribes the parent
 * to each child's PropertyChanged, so a change deep in the tree bubbles up as each parent records
 * the child and raises its own notification. Children are found by reflection through injected
 * providers, and Tracked and ResetTracking are pushed down the tree the same way. A placeholder
 * turns into a new object on its first recorded change and can fall back to a placeholder when
 * every change is undone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.SelfTracking;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Utility.Tracking
{
    [Serializable]
    public class SelfTracking : ProxyData, ISelfTracking, INotifyPropertyChanged
    {
        /// <summary>
        /// Indexed by runtime type, it yields a delegate that reads a property of an instance by
        /// name; used both to list children and to capture original field values.
        /// </summary>
        private static readonly IGetProxyProvider GetProxyProvider;
        public static readonly IDeleted IDeleted;
        /// <summary>
        /// Yields, per type, the names of the properties that SelfTrackingChildren reads as
        /// children.
        /// </summary>
        private static readonly ISelfTrackingChildrenNames SelfTrackingChildrenNames;
        public static readonly Type SelfTrackingType;
        /// <summary>
        /// Children keyed by the Property name they hang under on this object, so each property
        /// holds at most one created, updated or deleted record.
        /// </summary>
        private Dictionary<string, ISelfTracking> _created;
        private Dictionary<string, ISelfTracking> _deleted;
        private bool _isDeleted;
        private bool _isNew;
        private bool _isPlaceHolder;
        private bool _mustValidate;
        /// <summary>
        /// Value each field had before its first recorded change, used to detect when a later set
        /// restores it.
        /// </summary>
        private Dictionary<string, object> _originalFields;
        private bool _tracked;
        private Type _trackingType;
        private Dictionary<string, ISelfTracking> _updated;
        /// <summary>
        /// Latest value set for each changed field; both field dictionaries stay null until first
        /// needed and go back to null when emptied.
        /// </summary>
        private Dictionary<string, object> _updatedFields;
        /// <summary>
        /// Set when a placeholder becomes new through a change, so the object can fall back to a
        /// placeholder once every change is undone.
        /// </summary>
        private bool _wasPlaceHolder;

        /// <summary>
        /// Resolves the shared providers once, before any instance exists, so the injector must
        /// have all three interfaces registered by then.
        /// </summary>
        static SelfTracking()
        {
            SelfTrackingType = typeof(ISelfTracking);
            GetProxyProvider = Injector.Resolve<IGetProxyProvider>();
            SelfTrackingChildrenNames = Injector.Resolve<ISelfTrackingChildrenNames>();
            IDeleted = Injector.Resolve<IDeleted>();
        }

        protected SelfTracking(string property)
            : this()
        {
            Property = property;
        }

        /// <summary>
        /// Because _tracked starts false, assigning true here already walks the children and turns
        /// tracking on for any that are attached.
        /// </summary>
        public SelfTracking()
        {
            _isNew = true;
            Tracked = true;
        }

        [XmlIgnore]
        public virtual IList<ISelfTracking> CommentedChildren
        {
            get
            {
                // Keeps children that implement ICommented, and list children whose first element
                // does; an empty list is left out because there is no element to test.
                var children = SelfTrackingChildren;

                var commentableChildren = new List<ISelfTracking>();
                children.ForEach(child =>
                {
                    if ((child is ICommented) ||
                        (child.IsIList() && ((IList) child).Count > 0 && ((IList) child)[0] is ICommented))
                        commentableChildren.Add(child);
                });

                return commentableChildren;
            }
        }

        [XmlIgnore]
        public virtual ICollection<ISelfTracking> SelfTrackingChildren
        {
            get
            {
                // Reads each child property through the proxy delegate and drops null ones, so the
                // result holds only attached children and is a fresh list on every call.
                var type = GetType();
                var getDelegate = GetProxyProvider[type];
                return
                    SelfTrackingChildrenNames[type].Select(name => (ISelfTracking) getDelegate(this, name))
                        .Where(val => val != null).ToList();
            }
        }

        /// <summary>
        /// Ignored while untracked or for null; a second child under an already recorded property
        /// is also ignored.
        /// </summary>
        private void AddCreated(ISelfTracking created)
        {
            if (Tracked && created != null)
            {
                var property = created.Property;
                if (_created == null)
                    _created = new Dictionary<string, ISelfTracking>();

                if (!_created.ContainsKey(property))
                {
                    // Converts a tracked placeholder first; that conversion clears field changes,
                    // so doing it after recording could interfere with the new state.
                    ConvertPlaceHolderToNew();

                    _created[property] = created;
                    OnPropertyChanged(property);
                }
            }
        }

        private void AddDeleted(ISelfTracking deleted)
        {
            if (Tracked && deleted != null)
            {
                // Instance ids of an id-tracked child go to IDeleted.IsDeleted whenever tracking
                // is on, even when this object is new and nothing is recorded below.
                var idSelfTracking = deleted as IdSelfTracking;
                if (idSelfTracking != null)
                    idSelfTracking.InstanceIds.ForEach(i => IDeleted.IsDeleted(i));

                if (Tracked && !IsNew)
                {
                    var property = deleted.Property;
                    // Unsubscribes so the removed child's later changes no longer bubble into this
                    // object.
                    deleted.PropertyChanged -= OnSelfTrackingPropertyChanged;

                    if (_updated != null && _updated.ContainsKey(property))
                        _updated.Remove(property);

                    // A child created and removed in the same period cancels out: e.g. creating a
                    // child under "Address" and then clearing it drops "Address" from _created and
                    // leaves _deleted without it.
                    var wasCreated = _created != null && _created.ContainsKey(property);
                    if (wasCreated)
                        _created.Remove(property);

                    if (_deleted == null)
                        _deleted = new Dictionary<string, ISelfTracking>();

                    if (!(_deleted.ContainsKey(property) | wasCreated))
                    {
                        _deleted[property] = deleted;
                        deleted.IsDeleted = true;
                        OnPropertyChanged(property);
                    }
                }
            }
        }

        /// <summary>
        /// Converts a tracked placeholder even when the child turns out clean; a clean child is not
        /// recorded, and a dirty one is stored once per property but notifies every time.
        /// </summary>
        private void AddUpdated(ISelfTracking updated)
        {
            if (Tracked && updated != null)
            {
                ConvertPlaceHolderToNew();

                var property = updated.Property;

                if (updated.IsDirty)
                {
                    if (_updated == null)
                        _updated = new Dictionary<string, ISelfTracking>();

                    if (!_updated.ContainsKey(property))
                        _updated.Add(property, updated);

                    OnPropertyChanged(property);
                }
            }
        }

        /// <summary>
        /// With setDirty false, a change that restores the original removes the field from both
        /// dictionaries. Example: Name "A" set to "B" stores original "A" and updated "B"; setting
        /// "A" again removes both. With setDirty true the change is recorded even while untracked
        /// and never cancels.
        /// </summary>
        private void AddUpdatedField(string propertyName, object value, bool setDirty)
        {
            if (Tracked | setDirty)
            {
                // Must come before the dictionary is created, because converting a placeholder
                // nulls _updatedFields.
                ConvertPlaceHolderToNew();

                if (_updatedFields == null)
                    _updatedFields = new Dictionary<string, object>();

                if (_updatedFields.ContainsKey(propertyName) && !setDirty)
                {
                    var originalValue = _originalFields[propertyName];
                    if ((value == null && originalValue == null) || (value != null && value.Equals(originalValue)))
                    {
                        _originalFields.Remove(propertyName);
                        if (!_originalFields.Any())
                        {
                            _originalFields = null;
                            // Only with no recorded child updates does a former placeholder
                            // revert, after passing the ids of an id-tracked object to
                            // IDeleted.IsDeleted.
                            if (_wasPlaceHolder && !Updated.Any())
                            {
                                var id = this as IdSelfTracking;
                                if (id != null)
                                    id.InstanceIds.ForEach(i => IDeleted.IsDeleted(i));

                                IsPlaceHolder = true;
                            }
                        }

                        // Reverting to a placeholder runs ResetTrackingForMe, which may already
                        // have nulled this dictionary.
                        if (_updatedFields != null)
                        {
                            if (_updatedFields.ContainsKey(propertyName))
                                _updatedFields.Remove(propertyName);

                            if (!_updatedFields.Any())
                                _updatedFields = null;
                        }
                    }
                    else
                    {
                        _updatedFields[propertyName] = value;
                    }
                }
                else
                {
                    if (_originalFields == null)
                        _originalFields = new Dictionary<string, object>();

                    // Only the first change captures the original, so undo is detected against the
                    // value before any edit in this period.
                    if (!_originalFields.ContainsKey(propertyName))
                        _originalFields.Add(propertyName, GetProxyProvider[GetType()].Invoke(this, propertyName));

                    if (_updatedFields.ContainsKey(propertyName))
                        _updatedFields[propertyName] = value;
                    else
                        _updatedFields.Add(propertyName, value);
                }
            }
        }

        /// <summary>
        /// Two nulls are equal, null against non-null differs, otherwise Equals is consulted both
        /// ways.
        /// </summary>
        private static bool NotEqual(object target, object value)
        {
            return (target != null && !target.Equals(value)) || (value != null && !value.Equals(target));
        }

        /// <summary>
        /// Silent while untracked or for a null name; handler exceptions are logged and swallowed,
        /// so the setter that raised the event still completes.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (Tracked && PropertyChanged != null && propertyName != null)
            {
                try
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("Exception for {0} OnPropertyChanged", propertyName), ex);
                }
            }
        }

        /// <summary>
        /// Handler attached to children by SetObject. A child that reports IsNew is recorded as
        /// created and dropped from updates; a tracked child that is neither new nor a placeholder
        /// is recorded as updated.
        /// </summary>
        private void OnSelfTrackingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var selfTracking = (ISelfTracking) sender;
            if (e.PropertyName == "IsNew")
            {
                AddCreated((ISelfTracking) sender);
                // If the child was recorded as updated, removing that entry is the whole reaction;
                // otherwise the parent's own Property is announced so its parent can react.
                var updated = Updated.SingleOrDefault(update => ReferenceEquals(update, selfTracking));
                if (updated != null)
                    _updated.Remove(_updated.Single(kvp => ReferenceEquals(kvp.Value, updated)).Key);
                else
                    OnPropertyChanged(Property);
            }

            if (selfTracking.Tracked && !selfTracking.IsNew && !selfTracking.IsPlaceHolder)
            {
                // A collection whose items are all placeholders is skipped; an empty collection
                // passes All and is skipped too.
                if (
                    !(selfTracking.IsCollection &&
                      ((IEnumerable) selfTracking).Cast<ISelfTracking>().All(item => item.IsPlaceHolder)))
                {
                    AddUpdated((ISelfTracking) sender);
                    OnPropertyChanged(Property);
                }
            }
        }

        /// <summary>
        ///     Resets the tracking for new items.
        /// </summary>
        public void ResetTrackingForNew()
        {
            // Keeps created, deleted and updated child records; IsNew calls this when a
            // placeholder becomes new. IsDeleted is only cleared while tracked.
            IsDeleted = false;

            _updatedFields = null;
        }

        protected void Set<T>(string propertyName, T value, ref T target, float? tolerance)
        {
            // Defaults to 0.001 when no tolerance is given; float values use the float comparison
            // and any other value is read as a double.
            tolerance = tolerance == null ? 0.001F : tolerance;

            var notEqual = false;

            var testValue = value as float?;
            // A null target always counts as a change.
            if (testValue != null) notEqual = (target == null) ||
                                            !NumericExtensions.FloatingPointEqual(testValue.Value,
                                                ((float?)((object)target)).Value, tolerance.Value);
            else
            {
                var testDouble = value as double?;
                notEqual = (target == null) ||
                           !NumericExtensions.FloatingPointEqual(testDouble.Value, ((double?) ((object) target)).Value,
                               tolerance.Value);
            }
            SetProperty(notEqual, propertyName, value, ref target);
        }

        protected void Set<T>(string propertyName, T value, ref T target)
        {
            // Skips everything only when both values are null; any other pairing goes on to a
            // type-specific comparison.
            var notNull = (value != null);
            var targetNotNull = (target != null);

            var flag = ((targetNotNull & notNull) || (!targetNotNull.Equals(notNull)));

            if (flag)
            {
                var str = value as string;

                if (str != null)
                {
                    // Strings are trimmed before comparing and storing, so " x " replacing "x" is
                    // no change.
                    value = (T) Convert.ChangeType(str.Trim(), typeof (T), null);
                    flag = NotEqual(target, value);
                    SetProperty(flag, propertyName, value, ref target);
                    return;
                }

                flag = !(value is float || value is double);
                if (flag)
                {
                    flag = NotEqual(target, value);
                    SetProperty(flag, propertyName, value, ref target);
                    return;
                }

                // float and double use the tolerance overload with 0.00001.
                Set(propertyName, value, ref target, 0.00001F);
            }
        }

        /// <summary>
        /// Assigns and notifies without recording a field change, so the object does not become
        /// dirty from it.
        /// </summary>
        protected void SetNotifiable<T>(string propertyName, T value, ref T target)
        {
            if ((target != null && !target.Equals(value)) || (value != null && !value.Equals(target)))
            {
                target = value;
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Replaces a child: the old one is tagged with the property name and recorded as deleted;
        /// the new one is subscribed, tagged, and recorded as created if new or updated if dirty.
        /// </summary>
        protected virtual void SetObject<T>(String property, T value, ref T target) where T : class, ISelfTracking
        {
            if ((target != null && !target.Equals(value)) || (value != null && !value.Equals(target)))
            {
                if (target != null)
                {
                    target.Property = property;
                    AddDeleted(target);
                }
                if (value != null)
                {
                    // Removing before adding keeps a repeated assignment from attaching the
                    // handler twice.
                    value.PropertyChanged -= OnSelfTrackingPropertyChanged;
                    value.PropertyChanged += OnSelfTrackingPropertyChanged;

                    value.Property = property;
                    if (Tracked)
                    {
                        if (value.IsNew)
                            AddCreated(value);
                        else if (value.IsDirty)
                            AddUpdated(value);
                    }
                }

                target = value;
            }
        }

        private void SetProperty<T>(bool notEqual, string propertyName, T value, ref T target)
        {
            if (notEqual)
            {
                // Runs before the assignment so the proxy read of the original sees the old
                // backing value.
                AddUpdatedField(propertyName, value, false);
                target = value;
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Unlike Created, null when nothing was created and a view of the dictionary values rather
        /// than a copy.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<ISelfTracking> Added => _created?.Values;

        /// <summary>
        /// Returns whether a conversion happened; going through IsPlaceHolder sets _wasPlaceHolder
        /// and makes the object new.
        /// </summary>
        public bool ConvertPlaceHolderToNew()
        {
            var placeHolder = IsPlaceHolder && Tracked;
            if (placeHolder)
                IsPlaceHolder = false;

            return placeHolder;
        }

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Created =>
            _created == null ? new List<ISelfTracking>() : _created.Values.ToList();

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Deleted =>
            _deleted == null ? new List<ISelfTracking>() : _deleted.Values.ToList();

        [XmlIgnore]
        public bool HasAdded => HasCreated;

        [XmlIgnore]
        public bool HasCreated => _created != null && _created.Any();

        /// <summary>
        /// Any recorded deleted child counts.
        /// </summary>
        [XmlIgnore]
        public virtual bool HasDeleted => _deleted != null && _deleted.Any();

        /// <summary>
        /// True when any child update is recorded, whether or not that child is still dirty;
        /// HasUpdated checks each child's IsDirty.
        /// </summary>
        public bool HasDirty => Updated.Any();

        [XmlIgnore]
        public bool HasRemoved => Deleted.Any();

        [XmlIgnore]
        public bool HasUpdated => _updated != null && _updated.Any(v => v.Value.IsDirty);

        [XmlIgnore]
        public bool HasUpdatedFields => _updatedFields != null && _updatedFields.Any();

        /// <summary>
        /// OnSelfTrackingPropertyChanged reads this flag on children to decide whether to inspect
        /// their items.
        /// </summary>
        [XmlIgnore]
        public bool IsCollection => false;

        [XmlIgnore]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set
            {
                // Changes only while tracked, and only setting true notifies, so parents learn of
                // deletions but not of restores.
                if (Tracked && (_isDeleted != value))
                {
                    _isDeleted = value;
                    if (value) OnPropertyChanged("IsDeleted");
                }
            }
        }

        /// <summary>
        /// A new object is always dirty; a placeholder that is not new is never dirty, whatever it
        /// has recorded.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsDirty => IsNew || (!IsPlaceHolder && (HasDeleted || HasUpdated || HasCreated || HasUpdatedFields));

        [XmlIgnore]
        public virtual bool IsNew
        {
            get { return _isNew; }

            set
            {
                if (_isNew != value)
                {
                    // A placeholder keeps its child records through ResetTrackingForNew, any other
                    // object loses all of them through ResetTrackingForMe; turning IsNew off only
                    // clears the flag, without notification.
                    if (value)
                    {
                        if (_isPlaceHolder)
                            ResetTrackingForNew();
                        else
                            ResetTrackingForMe();

                        _isPlaceHolder = false;
                    }

                    _isNew = value;
                    if (value && Tracked)
                        OnPropertyChanged("IsNew");
                }
            }
        }

        [XmlIgnore]
        public virtual bool IsPlaceHolder
        {
            get { return _isPlaceHolder; }
            set
            {
                if (_isPlaceHolder != value)
                {
                    // Becoming a placeholder wipes all tracking, including IsNew and
                    // _wasPlaceHolder, without notifications.
                    if (value)
                    {
                        ResetTrackingForMe();
                        if (_wasPlaceHolder)
                            IsNew = false;
                    }
                    else
                    {
                        if (_isPlaceHolder)
                            _wasPlaceHolder = true;
                        IsNew = true;
                    }

                    // Assigned after the IsNew call so IsNew still sees the old flag and picks
                    // ResetTrackingForNew for a former placeholder.
                    _isPlaceHolder = value;
                    if (_isPlaceHolder)
                        _wasPlaceHolder = false;
                }
            }
        }

        [XmlIgnore]
        public virtual bool IsReadOnly { get; set; }

        [XmlIgnore]
        public virtual bool MustSave => IsDirty || IsDeleted;

        [XmlIgnore]
        public virtual bool MustValidate
        {
            get
            {
                // Reading this has a side effect: a former placeholder that is no longer dirty
                // reverts to a placeholder, passing its ids to IDeleted.IsDeleted first.
                if ((!IsDirty) && _wasPlaceHolder)
                {
                    var id = this as IdSelfTracking;
                    if (id != null)
                        id.InstanceIds.ForEach(i => IDeleted.IsDeleted(i));

                    IsPlaceHolder = true;
                }

                return _mustValidate || IsDirty;
            }

            set { _mustValidate = value; }
        }

        public bool ItemInTreeMustValidate()
        {
            // Any stops at the first node that must validate; the MustValidate getter may revert
            // placeholders along the way.
            return MustValidate || SelfTrackingChildren.Any(child => child.ItemInTreeMustValidate());
        }

        public virtual void SetTreeMustValidate(bool mustValidate)
        {
            // A dirty object still reports true afterwards, because the getter also checks
            // IsDirty.
            MustValidate = mustValidate;
            var children = SelfTrackingChildren;
            children.ForEach(child => child.SetTreeMustValidate(mustValidate));
        }

        /// <summary>
        /// When nothing is recorded, returns a throwaway empty dictionary, so additions to it do
        /// not affect tracking.
        /// </summary>
        [XmlIgnore]
        public IDictionary<string, object> OriginalFields => _originalFields ?? new Dictionary<string, object>();

        [XmlIgnore]
        public string Property { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [XmlIgnore]
        public IEnumerable<ISelfTracking> Removed => _deleted?.Values;

        public virtual void ResetTracking()
        {
            // Children are reset before this object, leaving the whole attached tree clean and not
            // new.
            SelfTrackingChildren.ForEach(selfTracking => selfTracking.ResetTracking());

            ResetTrackingForMe();
        }

        /// <summary>
        /// Leaves IsPlaceHolder, Tracked and MustValidate untouched and raises no events.
        /// </summary>
        public void ResetTrackingForMe()
        {
            _isNew = false;
            _created = null;
            _deleted = null;
            _originalFields = null;
            _updated = null;
            _updatedFields = null;
            _isDeleted = false;
            _wasPlaceHolder = false;
        }

        /// <summary>
        /// Records the field even when untracked or equal to its original, then notifies, which
        /// still needs tracking; the backing field is not assigned here.
        /// </summary>
        public void SetDirty<T>(string propertyName, T value)
        {
            var backingValue = (T) GetProxyProvider[GetType()].Invoke(this, propertyName);
            AddUpdatedField(propertyName, value, true);
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Records the child only if it is already dirty, but always flags it for validation.
        /// </summary>
        public void SetObjectDirty(ISelfTracking value)
        {
            AddUpdated(value);
            value.MustValidate = true;
        }

        [XmlIgnore]
        public virtual bool Tracked
        {
            get { return _tracked; }
            set
            {
                // Pushes the new state to each attached child through TrackingOn or TrackingOff;
                // children attached later keep their own state.
                if (_tracked != value)
                {
                    _tracked = value;

                    var children = SelfTrackingChildren;
                    children.ForEach(child =>
                    {
                        if (_tracked)
                            child.TrackingOn();
                        else
                            child.TrackingOff();
                    });
                }
            }
        }

        /// <summary>
        /// Returns the previous state so a caller can switch tracking back on only if it was on.
        /// </summary>
        public virtual bool TrackingOff()
        {
            var currentValue = Tracked;
            Tracked = false;
            return currentValue;
        }

        public virtual void TrackingOn()
        {
            Tracked = true;
        }

        [XmlIgnore]
        public virtual Type TrackingType => _trackingType ?? (_trackingType = GetType());

        [XmlIgnore]
        public virtual IEnumerable<ISelfTracking> Updated
        {
            get
            {
                return _updated == null ? new List<ISelfTracking>() : _updated.Values.ToList();
            }
        }

        [XmlIgnore]
        public virtual IDictionary<string, object> UpdatedFields
        {
            // Unlike OriginalFields, creates and keeps the dictionary; entries added through it
            // are not paired with an original value.
            get { return _updatedFields ?? (_updatedFields = new Dictionary<string, object>()); }
        }
    }
}
