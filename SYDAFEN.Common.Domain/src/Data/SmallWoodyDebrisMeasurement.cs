#region Using Directives

using System;
using System.Collections.Generic;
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
    [EntityMap("SmallWoodyDebrisMeasurement")]
    public class SmallWoodyDebrisMeasurement : SYDAFEN.Common.Utility.Tracking.IdSelfTracking
    {
        #region Primitive Properties
        [EntityMap]
        [LookupSource("DecayClass")]
        public string DecayClass
        {
            get { return _decayClass; }
            set
            {
                Set<string>("DecayClass", value, ref _decayClass );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// This auto-property bypasses Set, so changing the foreign key alone is not tracked; only
        /// reassigning PlotMeasurement goes through SetObject.
        /// </summary>
        [EntityMap]
        public System.Guid PlotMeasurementId
        {
            get;
            set;
        }
        #endregion
        #region Private Fields
        private string _decayClass;
        private PlotMeasurement _plotMeasurement;
        private IIdSelfTrackingCollection<SmallWoodyDebrisTally> _smallWoodyDebrisTallies;
        #endregion
        #region Public Methods
        /// <summary>
        /// The tallies collection is assigned with tracking left on, so unlike Site a new
        /// measurement may start with that assignment already recorded as a change.
        /// </summary>
        public SmallWoodyDebrisMeasurement()
        {
            SmallWoodyDebrisTallies = new IdSelfTrackingCollection<SmallWoodyDebrisTally>();
        }
        /// <summary>
        /// Overrides the base InstanceIds to also include the ids of the tallies held within the SmallWoodyDebrisTallies collection
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Yields the base ids followed by one id for each tally, for example 1 base id
                // plus 3 tallies gives 4 ids. The ToList call fixes the result at read time, so
                // tallies added later are not in a list already taken.
                return base.InstanceIds.Concat(SmallWoodyDebrisTallies.Select(swd => swd.Id)).ToList();
            }
        }
        #endregion
        #region Navigation Properties
    
        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            set { this.SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }
    
        public IIdSelfTrackingCollection<SmallWoodyDebrisTally> SmallWoodyDebrisTallies
        {
            get { return _smallWoodyDebrisTallies; }
            set { this.SetObject("SmallWoodyDebrisTallies", value, ref _smallWoodyDebrisTallies); }
        }

        #endregion

        #region Proxy Method
        // Method to handle returning Proxy Data from the Client based Proxy Object
        private static object GetProxy(object obj, string name)
        {
            object objValue = null;
            if (obj != null)
            {
                SmallWoodyDebrisMeasurement client = (SmallWoodyDebrisMeasurement)obj;
                switch (name)
                {
                    case "Id":
                        objValue = client.Id;//evolve-template
                        break;
                    case "DecayClass":
                        objValue = client.DecayClass;//evolve-template
                        break;
                    case "PlotMeasurement":
                        objValue = client.PlotMeasurement;//evolve-template
                        break;
                    case "PlotMeasurementId":
                        objValue = client.PlotMeasurementId;//evolve-template
                        break;
                    case "SmallWoodyDebrisTallies":
                        objValue = client.SmallWoodyDebrisTallies;//evolve-template
                        break;
                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return objValue;
        }
        #endregion
        #endregion
    }
}
