/*
 * Describes an object that records its own change state for saving. That state covers new,
 * deleted, dirty, read-only and placeholder flags, the original and updated field values, and
 * child objects grouped as added, created, deleted, removed and updated. Most members carry
 * XmlIgnore so XmlSerializer leaves the tracking state out. MustValidate and SelfTrackingChildren
 * are the only properties left without it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Utility.Tracking 
{
    /// <summary>
    /// Extends INotifyPropertyChanged, so implementers also raise PropertyChanged alongside their
    /// tracking state.
    /// </summary>
    public interface ISelfTracking : INotifyPropertyChanged
    {
        #region Public Properties

        [XmlIgnore]
        IEnumerable<ISelfTracking> Added { get; }

        [XmlIgnore]
        IEnumerable<ISelfTracking> Created { get; }

        [XmlIgnore]
        IEnumerable<ISelfTracking> Deleted { get; }
       
        [XmlIgnore]
        bool HasAdded { get; }
        
        [XmlIgnore]
        bool HasCreated { get; }

        [XmlIgnore]
        bool HasDeleted { get; }

        [XmlIgnore]
        bool HasDirty { get; }

        [XmlIgnore]
        bool HasRemoved { get; }

        [XmlIgnore]
        bool HasUpdated { get; }

        [XmlIgnore]
        bool HasUpdatedFields { get; }
       
        [XmlIgnore]
        bool IsCollection { get; }

        [XmlIgnore]
        bool IsDeleted { get; set; }
       
        [XmlIgnore]
        bool IsDirty { get; }
       
        [XmlIgnore]
        bool IsNew { get; set; }

        [XmlIgnore]
        bool IsPlaceHolder { get; set; }

        [XmlIgnore]
        bool IsReadOnly { get; set; }

        [XmlIgnore]
        bool MustSave { get; }

        bool MustValidate { get; set; }

        [XmlIgnore]
        IDictionary<string, object> OriginalFields { get; }

        [XmlIgnore]
        string Property { get; set; }

        [XmlIgnore]
        IEnumerable<ISelfTracking> Removed { get; }

        ICollection<ISelfTracking> SelfTrackingChildren { get; }

        [XmlIgnore]
        bool Tracked { get; set; }

        [XmlIgnore]
        Type TrackingType { get; }

        [XmlIgnore]
        IEnumerable<ISelfTracking> Updated { get; }

        [XmlIgnore]
        IDictionary<string, object> UpdatedFields { get; }
        #endregion

        #region Public Methods

        bool ConvertPlaceHolderToNew();
        bool ItemInTreeMustValidate();
        void ResetTracking();
        void ResetTrackingForMe();
        void ResetTrackingForNew();
        /// <summary>
        /// SetDirty is generic over the value type, so callers pass the changed property's name and
        /// new value without boxing at the call site.
        /// </summary>
        void SetDirty<T>(string propertyName, T value);
        void SetObjectDirty(ISelfTracking value);
        void SetTreeMustValidate(bool mustValidate);
        bool TrackingOff();
        void TrackingOn();
        #endregion

    }
}
