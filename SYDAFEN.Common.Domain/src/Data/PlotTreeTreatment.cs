/*
 * Holds one tree-treatment record as a change-tracked entity tied to a succession history. Each
 * scalar setter stores its value in a private field through the inherited Set call, passing the
 * property's own name. The SuccessionHistory reference goes through SetObject instead. GetProxy
 * reads any of these values, or the inherited Id, back by name, returning null for a null object.
 */
#region Using Directives

using System;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
     #region Class Definition
     /// <summary>
    /// This is an entity class that represents an object which is persisted
    /// within a database table.  Each property within the class maps 
    /// directly to a single column within the database table.  Although
    /// rare, there may be read only columns returned from queries, these
    /// are mapped within the class as read only.
    /// </summary>
    [Serializable]
    [EntityMap("PlotTreeTreatment")]
    public class PlotTreeTreatment : SYDAFEN.Common.Utility.Tracking.IdSelfTracking
    {
        #region Primitive Properties
        [EntityMap]
        public System.Guid SuccessionHistoryId
        {
            get { return _successionHistoryId; }
            set
            {
                // The string passed to Set matches the property name and the GetProxy case label.
                // Renaming the property means changing all three, or the tracked name and the
                // proxy name drift apart.
                Set<System.Guid>("SuccessionHistoryId", value, ref _successionHistoryId );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// Nullable with no range check, so null means not recorded. Any int, for example 150 or
        /// -5, is stored as given.
        /// </summary>
        [EntityMap]
        public System.Nullable<int> TreatmentPercent
        {
            get { return _treatmentPercent; }
            set
            {
                Set<System.Nullable<int>>("TreatmentPercent", value, ref _treatmentPercent );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// LookupSource is attribute metadata only. The setter still accepts any string, including
        /// null.
        /// </summary>
        [EntityMap]
        [LookupSource("PlotTreatmentType")]
        public string TreatmentType
        {
            get { return _treatmentType; }
            set
            {
                Set<string>("TreatmentType", value, ref _treatmentType );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public System.Nullable<int> Year
        {
            get { return _year; }
            set
            {
                Set<System.Nullable<int>>("Year", value, ref _year );
            }
        }
        #endregion
        #region Private Fields
        /// <summary>
        /// The SuccessionHistory object and the SuccessionHistoryId key are held in separate
        /// fields. Nothing in this class keeps them in step, so setting one leaves the other as it
        /// was.
        /// </summary>
        private SuccessionHistory _successionHistory;
        private System.Guid _successionHistoryId;
        private System.Nullable<int> _treatmentPercent;
        private string _treatmentType;
        private System.Nullable<int> _year;
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// A navigation property written through SetObject rather than Set. GetProxy hands back
        /// this same reference, not a copy.
        /// </summary>
        public SuccessionHistory SuccessionHistory
        {
            get { return _successionHistory; }
            set { this.SetObject("SuccessionHistory", value, ref _successionHistory); }
        }

        #endregion

        #region Proxy Method
        // Method to handle returning Proxy Data from the Client based Proxy Object
        private static object GetProxy(object obj, string name)
        {
            object objValue = null;
            if (obj != null)
            {
                // The direct cast throws InvalidCastException when obj is not a PlotTreeTreatment.
                PlotTreeTreatment client = (PlotTreeTreatment)obj;
                // Labels are compared exactly and case-sensitively, so "year" does not match the
                // "Year" case.
                switch (name)
                {
                    case "Id":
                        objValue = client.Id;//evolve-template
                        break;
                    case "SuccessionHistory":
                        objValue = client.SuccessionHistory;//evolve-template
                        break;
                    case "SuccessionHistoryId":
                        objValue = client.SuccessionHistoryId;//evolve-template
                        break;
                    case "TreatmentPercent":
                        objValue = client.TreatmentPercent;//evolve-template
                        break;
                    case "TreatmentType":
                        objValue = client.TreatmentType;//evolve-template
                        break;
                    case "Year":
                        objValue = client.Year;//evolve-template
                        break;
                    // For an unmatched name, the object and name go to
                    // ProxyData.GetProxyOutOfRange. If that call returns, objValue is still null.
                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            // A null Year or TreatmentPercent boxes to a plain null reference, so it looks the
            // same as the null returned for a null object.
            return objValue;
        }
        #endregion
        #region Constructors
        public PlotTreeTreatment()
        {
        }
        #endregion
        #endregion
    }
}
