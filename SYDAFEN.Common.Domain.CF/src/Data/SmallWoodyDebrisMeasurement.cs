/*
 * Represents one small woody debris measurement: a decay class, a link to its plot measurement
 * held both as an object and as an id, and a collection of tallies. Setters pass their values to
 * the base Set or SetObject. PlotMeasurementId is the exception, because it is stored directly.
 * InstanceIds adds the id of every tally to the base ids, and GetProxy reads a property value by
 * its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    ///  Small Woody Debris Measurement Entity
    /// </summary>
    [Serializable]
    [EntityMap("SmallWoodyDebrisMeasurement")]
    public class SmallWoodyDebrisMeasurement : IdSelfTracking
    {
        // fields
        private string _decayClass;
        private PlotMeasurement _plotMeasurement;
        private IIdSelfTrackingCollection<SmallWoodyDebrisTally> _smallWoodyDebrisTallies;

        /// <summary>
        /// The tallies collection is created through the property setter. This lets InstanceIds
        /// enumerate it on a new instance without a null check.
        /// </summary>
        public SmallWoodyDebrisMeasurement()
        {
            SmallWoodyDebrisTallies = new IdSelfTrackingCollection<SmallWoodyDebrisTally>();
        }

        /// <summary>
        ///Gets or sets the DecayClass.
        ///
        /// </summary>
        ///  <value>The DecayClass.</value>
        [EntityMap]
        [LookupSource("DecayClass")]
        public string DecayClass
        {
            get { return _decayClass; }
            set { Set("DecayClass", value, ref _decayClass); }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // The Id of each tally is added after the ids the base yields, and the result is
                // copied into a list. Later changes to the collection therefore leave an already
                // returned list unchanged. For example, one base id and two tallies give three
                // Guids. If the collection is set to null, Select throws ArgumentNullException.
                return base.InstanceIds.Concat(SmallWoodyDebrisTallies.Select(swd => swd.Id)).ToList();
            }
        }

        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }

        /// <summary>
        ///Gets or sets the PlotMeasurementId.
        ///
        /// </summary>
        ///  <value>The PlotMeasurementId.</value>
        [EntityMap]
        public Guid PlotMeasurementId { get; set; }

        /// <summary>
        ///Gets or sets the SmallWoodyDebrisTallies.
        ///
        /// </summary>
        ///  <value>The SmallWoodyDebrisTallies.</value>
        public IIdSelfTrackingCollection<SmallWoodyDebrisTally> SmallWoodyDebrisTallies
        {
            get { return _smallWoodyDebrisTallies; }
            set { SetObject("SmallWoodyDebrisTallies", value, ref _smallWoodyDebrisTallies); }
        }

        /// <summary>
        /// Returns the value of the named property, or null when obj is null. The cast throws
        /// InvalidCastException for any other type. Matching is exact and case-sensitive, so
        /// "decayClass" reaches the default branch.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object retout = null;
            if (obj != null)
            {
                var objSmallWoodyDebrisMeasurement = (SmallWoodyDebrisMeasurement)obj;

                switch (name)
                {
                    case "Id":
                        {
                            retout = objSmallWoodyDebrisMeasurement.Id;
                            break;
                        }

                    case "DecayClass":
                        {
                            retout = objSmallWoodyDebrisMeasurement.DecayClass;
                            break;
                        }

                    case "PlotMeasurement":
                        {
                            retout = objSmallWoodyDebrisMeasurement.PlotMeasurement;
                            break;
                        }

                    case "PlotMeasurementId":
                        {
                            retout = objSmallWoodyDebrisMeasurement.PlotMeasurementId;
                            break;
                        }

                    case "SmallWoodyDebrisTallies":
                        {
                            retout = objSmallWoodyDebrisMeasurement.SmallWoodyDebrisTallies;
                            break;
                        }

                    // An unmatched name goes to GetProxyOutOfRange. If that call returns, the
                    // method returns null.
                    default:
                        {
                            Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, objSmallWoodyDebrisMeasurement);
                            break;
                        }
                }
            }

            return retout;
        }
    }
}
