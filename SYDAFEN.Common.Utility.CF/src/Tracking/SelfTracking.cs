namespace SYDAFEN.Common.Utility.Tracking
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;

    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Logging;
    using SYDAFEN.Common.Utility.Numerics;
    using SYDAFEN.Common.Utility.Reflection;

    using Injector = SYDAFEN.Common.Utility.DependencyInjection.Injector;

    /// <summary>
    ///     The base self-tracking class. Provides a Dependency Injectable way to Control the change tracking of
    ///     the object. Uses dictionaries for the collection properties; HOWEVER, a slightly faster (probably
    ///     negligible) performance may be available by using a List instead of Dictionary. For the time
    ///     being, this works fine. But if you are experiencing performance issues on tracking, you may want
    ///     to look at this first.
    /// </summary>
    [Serializable]
    public class SelfTracking : ProxyData, ISelfTracking, INotifyPropertyChanged
    {
        #region Static Fields

        private static readonly IGetProxyProvider GetProxyProvider;

        /// <summary>
        /// The <see cref="EventAggregator.SelfTracking.IDeleted"/> notifier.
        /// </summary>
        public static readonly EventAggregator.SelfTracking.IDeleted IDeleted;

        private static readonly ISelfTrackingChildrenNames SelfTrackingChildrenNames;

        /// <summary>
        /// The type of the <see cref="ISelfTracking"/> object.
        /// </summary>
        public static readonly Type SelfTrackingType;

        #endregion

        #region Fields

        private Dictionary<string, ISelfTracking> _created;

        private Dictionary<string, ISelfTracking> _deleted;
        
        private bool _isDeleted;
        
        private bool _isNew;

        private bool _isPlaceHolder;

        private bool _mustValidate;

        private Dictionary<string, object> _originalFields;

        private bool _tracked;

        private Type _trackingType;

        private Dictionary<string, ISelfTracking> _updated;

        private Dictionary<string, object> _updatedFields;

        private bool _wasPlaceHolder;

        #endregion

        #region Constructors and Destructors

        static SelfTracking()
        {
            // Static dependencies are resolved once per AppDomain, the first time any SelfTracking
            // type is touched, so the Injector bindings must already be registered by then. If a
            // Resolve call throws, the type cannot be initialized and every later use fails as
            // well.
            SelfTrackingType = typeof(ISelfTracking);
            GetProxyProvider = Injector.Resolve<IGetProxyProvider>();
            SelfTrackingChildrenNames = Injector.Resolve<ISelfTrackingChildrenNames>();
            IDeleted = Injector.Resolve<EventAggregator.SelfTracking.IDeleted>();
        }

        /// <summary>
        ///     INJECTABLE
        ///     Initializes a new instance for the specified property.
        /// </summary>
        protected SelfTracking(string property)
            : this()
        {
            Property = property;
        }

        /// <summary>
        ///     INJECTABLE
        ///     The default constructor. All subclass change tracking implementations MUST also have a Dependency Injectable
        ///     constructor.
        /// </summary>
        public SelfTracking()
        {
            // New instances start out as new and tracked. The Tracked setter walks
            // SelfTrackingChildren, so at this point in the base constructor a subclass's child
            // fields have not been assigned yet.
            _isNew = true;
            Tracked = true;
        }

        #endregion

        #region Events

        /// <summary>
        ///     Event for supporting data binding on object properties. Fired whenever
        ///     a property changes on the POCO implementation.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        ///     Gets a list of all commented child properties of the SelfTracking type.
        /// </summary>
        [XmlIgnore]
        public virtual IList<ISelfTracking> CommentedChildren
        {
            get
            {
                ICollection<ISelfTracking> children = SelfTrackingChildren;
                List<ISelfTracking> commentableChildren = new List<ISelfTracking>();

                // A collection child is counted as commented only when its first element is
                // ICommented. An empty collection is never included.
                children.ForEach(
                    child =>
                        {
                            if (child is ICommented
                                || (child.IsIList() && ((ICollection)child).Count > 0 && ((IList)child)[0] is ICommented))
                            {
                                commentableChildren.Add(child);
                            }
                        });

                return commentableChildren;
            }
        }

        /// <summary>
        ///     Gets a list of all child properties of the SelfTracking type.
        /// </summary>
        [XmlIgnore]
        public virtual ICollection<ISelfTracking> SelfTrackingChildren
        {
            get
            {
                Type type = GetType();
                // The proxy provider and the children-name provider are both keyed by the runtime
                // type, so every concrete subclass needs an entry in each. Child properties that
                // currently hold null are filtered out.
                GetProxyDelegate getDelegate = GetProxyProvider[type];
                return (from name 
                        in SelfTrackingChildrenNames[type]
                        select (ISelfTracking) getDelegate(this, name)
                        into val
                        where val != null
                        select val).ToList();
            }
        }

        /// <summary>
        ///     Gets the collection of Added objects. AS the higher level objects where the child object
        ///     has been added
        /// </summary>
        [XmlIgnore]
        public IEnumerable<ISelfTracking> Added
        {
            get
            {
                // Unlike Created, this returns null when nothing was ever added, and it exposes
                // the live dictionary view rather than a copy.
                return _created == null ? null : _created.Values;
            }
        }

        /// <summary>
        ///     Gets the collection of created objects.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<ISelfTracking> Created
        {
            get
            {
                return _created == null ? new List<ISelfTracking>() : _created.Values.ToList();
            }
        }

        /// <summary>
        ///     Gets the collection of deleted objects.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<ISelfTracking> Deleted
        {
            get
            {
                return _deleted == null ? new List<ISelfTracking>() : _deleted.Values.ToList();
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has any created items.</summary>
        [XmlIgnore]
        public bool HasAdded
        {
            get
            {
                return HasCreated;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has any created items.</summary>
        [XmlIgnore]
        public bool HasCreated
        {
            get
            {
                return _created != null && _created.Any();
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has any deleted items.</summary>
        [XmlIgnore]
        public virtual bool HasDeleted
        {
            get
            {
                // Any child recorded as deleted makes this true.
                return _deleted != null && _deleted.Any();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has any modifications to its
        /// aggregate list.
        /// </summary>
        public bool HasDirty
        {
            get
            {
                return Updated.Any();
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has any removed items.</summary>
        [XmlIgnore]
        public bool HasRemoved
        {
            get
            {
                return Deleted.Any();
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has any updated items.</summary>
        [XmlIgnore]
        public bool HasUpdated
        {
            get
            {
                bool result = _updated != null && _updated.Any(v => v.Value.IsDirty);
                return result;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has any updated fields.</summary>
        [XmlIgnore]
        public bool HasUpdatedFields
        {
            get
            {
                return _updatedFields != null && _updatedFields.Any();
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is collection.</summary>
        [XmlIgnore]
        public bool IsCollection
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether object has been deleted.
        /// </summary>
        [XmlIgnore]
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }

            set
            {
                // Changes are ignored while tracking is off. A notification is raised only when
                // the flag turns true, never when it is cleared.
                if (Tracked && _isDeleted != value)
                {
                    _isDeleted = value;
                    if (value)
                    {
                        OnPropertyChanged("IsDeleted");
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsDirty
        {
            get
            {
                // New always counts as dirty. A placeholder's pending child and field changes are
                // hidden until it stops being a placeholder.
                return IsNew || (!IsPlaceHolder && (HasDeleted || HasUpdated || HasCreated || HasUpdatedFields));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is new.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsNew
        {
            get
            {
                return _isNew;
            }

            set
            {
                // Becoming new wipes the earlier tracking state. A placeholder keeps its created,
                // updated and original-field records and loses only its field edits and deleted
                // flag, while an ordinary object is fully reset. Clearing IsNew resets nothing.
                if (_isNew != value)
                {
                    if (value)
                    {
                        if (_isPlaceHolder)
                        {
                            ResetTrackingForNew();
                        }
                        else
                        {
                            ResetTrackingForMe();
                        }

                        _isPlaceHolder = false;
                    }

                    _isNew = value;
                    if (value && Tracked)
                    {
                        OnPropertyChanged("IsNew");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is place holder.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsPlaceHolder
        {
            get
            {
                return _isPlaceHolder;
            }

            set
            {
                if (_isPlaceHolder != value)
                {
                    // Turning the placeholder flag on discards all tracking, and a former
                    // placeholder also drops its new status. Turning it off makes the object new
                    // and remembers that it used to be a placeholder, so it can revert later.
                    if (value)
                    {
                        ResetTrackingForMe();
                        if (_wasPlaceHolder)
                        {
                            IsNew = false;
                        }
                    }
                    else
                    {
                        if (_isPlaceHolder)
                        {
                            _wasPlaceHolder = true;
                        }

                        IsNew = true;
                    }

                    // _wasPlaceHolder is cleared after the assignment, because the IsNew and
                    // ResetTrackingForMe calls above still read it.
                    _isPlaceHolder = value;
                    if (_isPlaceHolder)
                    {
                        _wasPlaceHolder = false;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether IsReadOnly.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance must be saved.
        /// </summary>
        [XmlIgnore]
        public virtual bool MustSave
        {
            get
            {
                bool mustSave = IsDirty || IsDeleted;
                return mustSave;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether object must be validated.
        /// </summary>
        [XmlIgnore]
        public virtual bool MustValidate
        {
            get
            {
                // This getter has side effects. A former placeholder that has no changes left is
                // reported as deleted for each of its instance ids and becomes a placeholder
                // again, before the flag is computed.
                if (!IsDirty && _wasPlaceHolder)
                {
                    var idSelfTracking = this as IdSelfTracking;
                    if (idSelfTracking != null)
                    {
                        idSelfTracking.InstanceIds.ForEach(
                            id => IDeleted.IsDeleted(id));
                    }

                    IsPlaceHolder = true;
                }

                bool result = _mustValidate || IsDirty;
                return result;
            }

            set
            {
                _mustValidate = value;
            }
        }

        /// <summary>
        /// Gets the original values of the updated fields.
        /// </summary>
        [XmlIgnore]
        public IDictionary<string, object> OriginalFields
        {
            get
            {
                // When nothing has been recorded, a fresh empty dictionary is returned each time,
                // so writes made to it are lost.
                return _originalFields ?? new Dictionary<string, object>();
            }
        }

        /// <summary>
        ///     Gets or sets the property.
        /// </summary>
        [XmlIgnore]
        public string Property { get; set; }

        /// <summary>
        /// Gets the collection of deleted objects.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<ISelfTracking> Removed
        {
            get
            {
                return this._deleted == null ? null : this._deleted.Values;
            }
        }

        /// <summary>
        ///     Gets the type associated with the SelfTracking implementation.
        /// </summary>
        [XmlIgnore]
        public virtual Type TrackingType
        {
            get
            {
                // The type is cached on first access. A subclass can override this to report a
                // different tracking type.
                return _trackingType ?? (_trackingType = GetType());
            }
        }

        /// <summary>
        /// Gets the collection of updated objects.
        /// </summary>
        [XmlIgnore]
        public virtual IEnumerable<ISelfTracking> Updated
        {
            get
            {
                return _updated == null ? new List<ISelfTracking>() : _updated.Values.ToList();
            }
        }

        /// <summary>
        ///     Gets the update fields.
        /// </summary>
        [XmlIgnore]
        public virtual IDictionary<string, object> UpdatedFields
        {
            get
            {
                return _updatedFields ?? (_updatedFields = new Dictionary<string, object>());
            }
        }

        #endregion

        #region Implemented Interfaces

        #region ISelfTracking

        /// <summary>
        /// Set all MustValidate flags in SelfTracking children to the given value.
        /// </summary>
        /// <param name="mustValidate">
        /// The value to set.
        /// </param>
        public virtual void SetTreeMustValidate(bool mustValidate)
        {
            MustValidate = mustValidate;

            SelfTrackingChildren.ForEach(child => child.SetTreeMustValidate(mustValidate));
        }

        /// <summary>
        /// Determine if child object was marked for validation.
        /// </summary>
        /// <returns>
        /// If object or any of its descendents was marked for validation return <see cref="MustValidate"/>; 
        /// otherwise return false.
        /// </returns>
        public bool ItemInTreeMustValidate()
        {
            bool result = MustValidate || SelfTrackingChildren.Any(child => child.ItemInTreeMustValidate());
            return result;
        }

        /// <summary>
        ///     Resets the tracking of the object and all of its SelfTracking children.
        /// </summary>
        public virtual void ResetTracking()
        {
            // Children are reset before this object, so any notifications they raise happen before
            // this object's own change sets are cleared.
            SelfTrackingChildren.ForEach(selfTracking => selfTracking.ResetTracking());
            ResetTrackingForMe();
        }

        /// <summary>
        ///     Resets the tracking for only the object of the POCO implementation. Object's children
        ///     will still need to have their own reset call.
        /// </summary>
        public void ResetTrackingForMe()
        {
            // This only clears state. It does not touch _isPlaceHolder, Tracked or _mustValidate,
            // and it raises no notifications.
            _isNew = false;
            _created = null;
            _deleted = null;
            _originalFields = null;
            _updated = null;
            _updatedFields = null;
            _isDeleted = false;
            _wasPlaceHolder = false;
        }

        public bool ConvertPlaceHolderToNew()
        {
            // Conversion happens only while tracking is on. It goes through the IsPlaceHolder
            // setter, which makes the object new and marks it as a former placeholder.
            var convert = IsPlaceHolder && Tracked;
            if (convert)
            {
                IsPlaceHolder = false;
            }

            return convert;
        }

        public void ResetTrackingForNew()
        {
            // Because the IsDeleted setter ignores changes while tracking is off, the deleted flag
            // survives here if tracking is off.
            IsDeleted = false;
            _updatedFields = null;
        }

        /// <summary>
        ///     Setter that invokes the <see cref="SetProperty{T}"/> method for
        ///     setting the fields. This is a tolerance setter.
        /// </summary>
        /// <typeparam name="T">Any value.</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <param name="target">The target.</param>
        /// <param name="tolerance">The tolerance.</param>
        protected void Set<T>(string propertyName, T value, ref T target, float? tolerance)
        {
            if (!tolerance.HasValue)
            {
                // When no tolerance is given, 0.001 is used. The generic Set passes 0.00001
                // instead.
                tolerance = 0.001f;
            }

            bool notEqual = false;

            // For a T that is neither float nor double, testDouble has no value and .Value throws.
            // A null target is always treated as a change.
            var testValue = value as float?;
            if (testValue.HasValue)
            {
                notEqual = target == null || !testValue.Value.FloatingPointEqual((target as float?).Value, tolerance.Value);
            }
            else
            {
                var testDouble = value as double?;
                notEqual = target == null || !testDouble.Value.FloatingPointEqual((target as double?).Value, tolerance.Value);
            }

            SetProperty(notEqual, propertyName, value, ref target);
        }

        /// <summary>
        ///     Setter that invokes the <see cref="SetProperty{T}" /> method for
        ///     setting the fields.
        /// </summary>
        /// <typeparam name="T">Any value.</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <param name="target">The target.</param>
        protected void Set<T>(string propertyName, T value, ref T target)
        {
            bool valueNotNull = value != null;
            bool targetNotNull = target != null;

            // Equality is not decided here. This only skips the case where both sides are null,
            // and every other case goes on to a full comparison below.
            bool notEqual = targetNotNull && (valueNotNull != false) || !targetNotNull.Equals(valueNotNull);

            if (notEqual)
            {
                var stringValue = value as string;
                if (stringValue != null)
                {
                    // Strings are trimmed before they are compared and stored, so "a " replacing
                    // "a" records no change. The ChangeType call assumes T can take a string.
                    value = (T)Convert.ChangeType(stringValue.Trim(), typeof(T), null);
                    notEqual = NotEqual(target, value);
                    SetProperty(notEqual, propertyName, value, ref target);
                    return;
                }

                // Floating-point values are routed to the tolerance overload, so that tiny
                // rounding differences are not recorded as edits.
                notEqual = !(value is float) && !(value is double);
                if (notEqual)
                {
                    notEqual = NotEqual(target, value);
                    SetProperty(notEqual, propertyName, value, ref target);
                    return;
                }

                Set(propertyName, value, ref target, 0.00001f);
            }
        }

        /// <summary>
        ///     Sets the specified property name.
        /// </summary>
        /// <typeparam name="T">Any value.</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <param name="target">The target.</param>
        protected void SetNotifiable<T>(string propertyName, T value, ref T target)
        {
            if (target != null && !target.Equals(value) || value != null && !value.Equals(target))
            {
                target = value;
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        ///     Sets the specified object.  Handles the SelfTracking object fields.
        /// </summary>
        /// <typeparam name="T">Type of SelfTracking.</typeparam>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        /// <param name="target">The target.</param>
        protected virtual void SetObject<T>(string property, T value, ref T target)
            where T : class, ISelfTracking
        {
            if (target != null && !target.Equals(value) || value != null && !value.Equals(target))
            {
                // The replaced child is recorded under this property name before the new child
                // takes the same name as its key.
                if (target != null)
                {
                    target.Property = property;
                    AddDeleted(target);
                }

                if (value != null)
                {
                    // Unsubscribing first keeps the handler attached once, even when the same
                    // object is assigned again.
                    value.PropertyChanged -= OnSelfTrackingPropertyChanged;
                    value.PropertyChanged += OnSelfTrackingPropertyChanged;
                    value.Property = property;
                    if (Tracked)
                    {
                        if (value.IsNew)
                        {
                            AddCreated(value);
                        }
                        else if (value.IsDirty)
                        {
                            AddUpdated(value);
                        }
                    }
                }

                target = value;
            }
        }

        /// <summary>
        /// Set object as dirty. Object's <see cref="MustValidate"/> flag is set to true to ensure that
        /// object is validated when entity is saved.
        /// </summary>
        /// <param name="value">Object to be set as dirty.</param>
        public void SetObjectDirty(ISelfTracking value)
        {
            // AddUpdated records the child only if it is already dirty, but MustValidate is set in
            // either case.
            AddUpdated(value);
            value.MustValidate = true;
        }

        /// <summary>
        /// Set the target property to 'value',
        /// Add the property's name to the set of properties changed,
        /// Notify the parent object that a property has changed.
        /// </summary>
        /// <typeparam name="T">
        /// </typeparam>
        /// <param name="notEqual">
        /// true if setting target valid
        /// </param>
        /// <param name="propertyName">
        /// </param>
        /// <param name="value">
        /// </param>
        /// <param name="target">
        /// </param>
        private void SetProperty<T>(bool notEqual, string propertyName, T value, ref T target)
        {
            if (notEqual)
            {
                // The field is recorded before the assignment so that AddUpdatedField can still
                // read the old value through the proxy as the original.
                AddUpdatedField(propertyName, value, false);
                target = value;
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Forces an object to explicitly be marked as isDirty.
        /// </summary>
        /// <param name="propertyName">
        /// Name of the property.
        /// </param>
        /// <param name="value">
        /// Value of the property.
        /// </param>
        public void SetDirty<T>(string propertyName, T value)
        {
            // currentValue is not used. The read does still require a proxy getter for
            // propertyName, and the cast must succeed.
            T currentValue = (T)GetProxyProvider[GetType()](this, propertyName);
            AddUpdatedField(propertyName, value, true);
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Stops tracking and returns whether tracking was on before.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public virtual bool TrackingOff()
        {
            // This returns the previous state, so callers can restore it with TrackingOn only when
            // it was on before.
            bool currentValue = Tracked;
            Tracked = false; 

            return currentValue;
        }

        /// <summary>
        /// Turn tracking on.
        /// </summary>
        public virtual void TrackingOn()
        {
            Tracked = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether Tracked.
        /// </summary>
        [XmlIgnore]
        public virtual bool Tracked
        {
            get
            {
                return _tracked;
            }

            set
            {
                if (_tracked != value)
                {
                    _tracked = value;
                    // The tracking state is pushed down to every current non-null child. Children
                    // assigned later keep whatever state they already have.
                    SelfTrackingChildren.ForEach(
                        child =>
                        {
                            if (_tracked)
                            {
                                child.TrackingOn();
                            }
                            else
                            {
                                child.TrackingOff();
                            }
                        });
                }
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Add the object sent in to the list of deleted objects if it is not already there.
        /// </summary>
        /// <param name="deleted">
        /// Object to add to the deleted list.
        /// </param>
        private void AddDeleted(ISelfTracking deleted)
        {
            if (Tracked && deleted != null)
            {
                // Each instance id is reported as deleted even when this object is new, while the
                // removal bookkeeping below runs only for an object that is not new.
                var idSelfTracking = deleted as IdSelfTracking;
                if (idSelfTracking != null)
                {
                    idSelfTracking.InstanceIds.ForEach(
                        id => IDeleted.IsDeleted(id));
                }

                if (Tracked && !IsNew)
                {
                    string property = deleted.Property;
                    deleted.PropertyChanged -= OnSelfTrackingPropertyChanged;

                    if (_updated != null && _updated.ContainsKey(property))
                    {
                        _updated.Remove(property);
                    }

                    // A child that was added and then removed before saving cancels out: it is
                    // dropped from created and is never recorded as deleted.
                    bool removeAdded = _created != null && _created.ContainsKey(property);
                    if (removeAdded)
                    {
                        _created.Remove(property);
                    }

                    if (_deleted == null)
                    {
                        _deleted = new Dictionary<string, ISelfTracking>();
                    }

                    // The first child deleted under a property name wins. A later removal under
                    // the same name is not recorded.
                    if (!_deleted.ContainsKey(property) && !removeAdded)
                    {
                        _deleted[property] = deleted;
                        deleted.IsDeleted = true;
                        OnPropertyChanged(property);
                    }
                }
            }
        }

        /// <summary>
        /// Add the object sent in to the list of created objects if it is not already there.
        /// </summary>
        /// <param name="created">
        /// Object to add to the created list.
        /// </param>
        private void AddCreated(ISelfTracking created)
        {
            if (Tracked && created != null)
            {
                string property = created.Property;

                if (_created == null)
                {
                    _created = new Dictionary<string, ISelfTracking>();
                }

                if (!_created.ContainsKey(property))
                {
                    // Adding a child to a placeholder turns the placeholder into a new object.
                    ConvertPlaceHolderToNew();
                    _created[property] = created;
                    OnPropertyChanged(property);
                }
            }
        }

        /// <summary>
        /// Add the object sent in to the list of updated objects if it is not already there.
        /// </summary>
        /// <param name="updated">
        /// Object to add to the updated list.
        /// </param>
        private void AddUpdated(ISelfTracking updated)
        {
            if (Tracked && updated != null)
            {
                ConvertPlaceHolderToNew();

                string property = updated.Property;
                // Only dirty children are recorded. A child that is already keyed under this
                // property is not replaced by a different instance.
                if (updated.IsDirty)
                {
                    if (_updated == null)
                    {
                        _updated = new Dictionary<string, ISelfTracking>();
                    }

                    if (!_updated.ContainsKey(property))
                    {
                        _updated.Add(property, updated);
                    }

                    OnPropertyChanged(property);
                }
            }
        }

        /// <summary>
        /// Add the object being updated to the collection updated.
        /// </summary>
        /// <param name="propertyName">
        /// Name of the property.
        /// </param>
        /// <param name="value">
        /// Value of the property.
        /// </param>
        /// <param name="setDirty">Whether to force it as dirty (via set dirty method).</param>
        private void AddUpdatedField(string propertyName, object value, bool setDirty)
        {
            if (Tracked || setDirty)
            {
                ConvertPlaceHolderToNew();
                
                if (_updatedFields == null)
                {
                    _updatedFields = new Dictionary<string, object>();
                }

                // When the field was already edited, a value equal to the original undoes the
                // edit. For example, changing 5 to 7 and back to 5 leaves no updated field.
                // setDirty skips this check and always records the value.
                if (_updatedFields.ContainsKey(propertyName) && !setDirty)
                {
                    // This assumes _originalFields has the key whenever _updatedFields does. A
                    // SetDirty record with tracking off keeps that true, since the else branch
                    // stores the original too.
                    object originalValue = _originalFields[propertyName];
                    bool wasEqual = (value == null && originalValue == null) || (value != null && value.Equals(originalValue));
                    
                    if (wasEqual)
                    {
                        _originalFields.Remove(propertyName);
                        
                        // clear list if no items exist.
                        if (!_originalFields.Any())
                        {
                            _originalFields = null;
                            // A former placeholder whose last edit is reverted is reported as
                            // deleted and becomes a placeholder again.
                            if (_wasPlaceHolder && !Updated.Any())
                            {
                                var idSelfTracking = this as IdSelfTracking;
                                if (idSelfTracking != null)
                                {
                                    idSelfTracking.InstanceIds.ForEach(
                                        id => IDeleted.IsDeleted(id));
                                }

                                IsPlaceHolder = true;
                            }
                        }

                        if (_updatedFields != null)
                        {
                            if (_updatedFields.ContainsKey(propertyName))
                            {
                                _updatedFields.Remove(propertyName);
                            }

                            // clear list if no items exist.
                            if (!_updatedFields.Any())
                            {
                                _updatedFields = null;
                            }                            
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
                    {
                        _originalFields = new Dictionary<string, object>();
                    }

                    if (!_originalFields.ContainsKey(propertyName))
                    {
                        // The original value is captured only on the first edit, by reading the
                        // current property value through the proxy.
                        _originalFields.Add(propertyName, GetProxyProvider[GetType()](this, propertyName));
                    }

                    // _updatedFields has already been created at this point. It can be non-null
                    // before the first edit when the UpdatedFields getter created it.
                    if (_updatedFields.ContainsKey(propertyName))
                    {
                        _updatedFields[propertyName] = value;
                    }
                    else
                    {
                        _updatedFields.Add(propertyName, value);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the two objects are NOT equal.
        /// </summary>
        /// <param name="target">
        /// The target.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool NotEqual(object target, object value)
        {
            return (target != null && !target.Equals(value)) || (value != null && !value.Equals(target));
        }

        /// <summary>
        /// Fire an event when a property value changes.
        /// </summary>
        /// <param name="propertyName">
        /// </param>
        protected void OnPropertyChanged(string propertyName)
        {
            // No notifications are raised while tracking is off. Exceptions from handlers are
            // logged rather than rethrown, so one failing listener cannot break the setter.
            if (Tracked && PropertyChanged != null && propertyName != null)
            {
                try
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("Exception for {0} OnPropertyChanged", propertyName), ex);
                }
            }
        }

        /// <summary>
        /// React to any of the self tracking object's changing properties
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelfTrackingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var selfTracking = (ISelfTracking)sender;

            // A child that became new moves from updated to created. When it was not in updated,
            // the notification uses this object's Property name, which may be null, and in that
            // case nothing is raised.
            if (e.PropertyName == "IsNew")
            {
                AddCreated(sender as ISelfTracking);
                ISelfTracking updated = Updated.SingleOrDefault(update => ReferenceEquals(update, selfTracking));
                if (updated != null)
                {
                    _updated.Remove(_updated.Single(kvp => ReferenceEquals(kvp.Value, updated)).Key);
                }
                else
                {
                    OnPropertyChanged(Property);
                }
            }
            
            if (selfTracking.Tracked && !selfTracking.IsNew && !selfTracking.IsPlaceHolder)
            {
                // A collection in which every item is a placeholder counts as unchanged. An empty
                // collection also passes All, so it is never recorded as updated.
                if (!selfTracking.IsCollection || !((IEnumerable)selfTracking).Cast<ISelfTracking>().All(item => item.IsPlaceHolder))
                {
                    AddUpdated(sender as ISelfTracking);
                    OnPropertyChanged(Property);
                }
            }
        }

        #endregion
    }
}
