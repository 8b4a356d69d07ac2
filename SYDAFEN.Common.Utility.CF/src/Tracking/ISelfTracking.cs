using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Utility.Tracking {
    /// <summary>
    /// Object describing tracking.
    /// </summary>
    public interface ISelfTracking : INotifyPropertyChanged {
        /// <summary>
        /// Gets the added objects.
        /// </summary>
        [XmlIgnore]
        IEnumerable<ISelfTracking> Added { get; }

        /// <summary>
        /// Gets the created objects.
        /// </summary>
        [XmlIgnore]
        IEnumerable<ISelfTracking> Created { get; }

        /// <summary>
        /// Gets objects to be deleted.
        /// </summary>
        [XmlIgnore]
        IEnumerable<ISelfTracking> Deleted { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has added objects.
        /// </summary>
        [XmlIgnore]
        bool HasAdded { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has created objects.
        /// </summary>
        [XmlIgnore]
        bool HasCreated { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has deleted objects.
        /// </summary>
        [XmlIgnore]
        bool HasDeleted { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has dirty objects.
        /// </summary>
        [XmlIgnore]
        bool HasDirty { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has removed objects.
        /// </summary>
        [XmlIgnore]
        bool HasRemoved { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has updated objects.
        /// </summary>
        [XmlIgnore]
        bool HasUpdated { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has updated objects.
        /// </summary>
        [XmlIgnore]
        bool HasUpdatedFields { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a collection.
        /// </summary>
        /// <value><c>true</c> if this instance is a collection; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        bool IsCollection { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is deleted.
        /// </summary>
        /// <value><c>true</c> if this instance is deleted; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        bool IsDeleted { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        bool IsDirty { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        bool IsNew { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is place holder.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is place holder; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        bool IsPlaceHolder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance must save.
        /// </summary>
        /// <value><c>true</c> if this instance must save; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        bool MustSave { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance must validate.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance must validate; otherwise, <c>false</c>.
        /// </value>
        bool MustValidate { get; set; }

        /// <summary>
        /// Gets the original fields.
        /// </summary>
        [XmlIgnore]
        IDictionary<string, object> OriginalFields { get; }

        /// <summary>
        /// Marks a property as being dirty.  Same as calling SetDirty(property) if
        /// the instance is new or not being tracked for changes.
        /// </summary>
        /// <value></value>
        [XmlIgnore]
        string Property { get; set; }

        /// <summary>
        /// Gets the removed objects from itself and all teh self tracking children.
        /// </summary>
        [XmlIgnore]
        IEnumerable<ISelfTracking> Removed { get; }

        /// <summary>
        /// Gets the self tracking children.
        /// </summary>
        /// <value>The locks.</value>
        ICollection<ISelfTracking> SelfTrackingChildren { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ISelfTracking"/> is tracked.
        /// </summary>
        /// <value><c>true</c> if tracked; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        bool Tracked { get; set; }

        /// <summary>
        /// Gets the type of the tracking object.
        /// </summary>
        /// <value>The type of the tracking.</value>
        [XmlIgnore]
        System.Type TrackingType { get; }

        /// <summary>
        /// Gets the updated objects.
        /// </summary>
        [XmlIgnore]
        IEnumerable<ISelfTracking> Updated { get; }

        /// <summary>
        /// Gets the updated fields.
        /// </summary>
        [XmlIgnore]
        IDictionary<string, object> UpdatedFields { get; }

        /// <summary>
        /// Converts the place holder to new if this tree is mark new.
        /// </summary>
        /// <returns></returns>
        bool ConvertPlaceHolderToNew();

        /// <summary>
        /// Items the tree must validate.
        /// </summary>
        bool ItemInTreeMustValidate();

        /// <summary>
        /// Resets the tracking for entire object tree.
        /// </summary>
        void ResetTracking();

        /// <summary>
        /// Resets the tracking for me.
        /// </summary>
        void ResetTrackingForMe();

        /// <summary>
        /// Resets the tracking for new.
        /// </summary>
        void ResetTrackingForNew();

        /// <summary>
        /// Sets the property to dirty.
        /// </summary>
        /// <typeparam name="T">Type of the value</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        void SetDirty<T>(string propertyName, T value);

        /// <summary>
        /// Sets the object dirty.
        /// </summary>
        /// <param name="value">The value.</param>
        void SetObjectDirty(ISelfTracking value);

        /// <summary>
        /// Sets the tree must validate.
        /// </summary>
        /// <param name="mustValidate">if set to <c>true</c> [must validate].</param>
        void SetTreeMustValidate(bool mustValidate);

        /// <summary>
        /// Turns off tracking.
        /// </summary>
        /// <returns></returns>
        bool TrackingOff();

        /// <summary>
        /// Turns on tracking.
        /// </summary>
        void TrackingOn();
    }

    /// <summary>
    /// Descirbes the children of a <see cref="ISelfTracking"/> object.
    /// </summary>
    public interface ISelfTrackingChildrenNames {
        /// <summary>
        /// Gets the names of the child properities that should be wrapped by a <see cref="ISelfTracking"/> object.
        /// </summary>
        IEnumerable<string> this[Type type] { get; }
    }
}
