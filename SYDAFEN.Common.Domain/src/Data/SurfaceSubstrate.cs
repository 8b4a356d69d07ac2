/*
 * Holds one surface-substrate observation at a station on a transect within a plot measurement. It
 * records a nullable depth and station number plus a lookup-coded limit and substrate type. Scalar
 * values and the two foreign keys go through the inherited Set with their own names. The
 * PlotMeasurement and Transect navigation properties are plain auto-properties outside that path.
 * GetProxy reads any of them by name.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("SurfaceSubstrate")]
    public class SurfaceSubstrate : IdSelfTracking
    {
        #region Local Variables

        /// <summary>
        /// Nullable, so an unrecorded depth (null) stays distinct from zero; no range or unit is
        /// enforced here.
        /// </summary>
        private int? _depth;
        private string _limit;
        private Guid _plotMeasurementId;
        private int? _stationNumber;
        private string _substrateType;
        private Guid _transectId;

        #endregion

        #region Public Properties

        [EntityMap]
        public int? Depth
        {
            get { return _depth; }
            set { Set("Depth", value, ref _depth); }
        }

        [EntityMap]
        [LookupSource("SubstrateLimit")]
        public string Limit
        {
            get { return _limit; }
            set { Set("Limit", value, ref _limit); }
        }

        /// <summary>
        /// A plain auto-property: assigning it neither passes through Set nor changes
        /// PlotMeasurementId, and setting PlotMeasurementId leaves it untouched, so the two can
        /// disagree unless the caller keeps them in step.
        /// </summary>
        public PlotMeasurement PlotMeasurement { get; set; }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        [EntityMap]
        public int? StationNumber
        {
            get { return _stationNumber; }
            set { Set("StationNumber", value, ref _stationNumber); }
        }

        [EntityMap]
        [LookupSource("SubstrateType")]
        public string SubstrateType
        {
            get { return _substrateType; }
            set { Set("SubstrateType", value, ref _substrateType); }
        }

        /// <summary>
        /// Like PlotMeasurement, this is independent of TransectId and has no Set call.
        /// </summary>
        public Transect Transect { get; set; }

        [EntityMap]
        public Guid TransectId
        {
            get { return _transectId; }
            set { Set("TransectId", value, ref _transectId); }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the named property's value, including the two navigation objects, or null when
        /// obj is null. obj must be a SurfaceSubstrate or the cast throws InvalidCastException.
        /// Unrecognised names go to ProxyData.GetProxyOutOfRange and yield null if that call
        /// returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object returnVal = null;
            if (obj != null)
            {
                var e = (SurfaceSubstrate)obj;
                switch (name)
                {
                    case "Id":
                        returnVal = e.Id;
                        break;
                    case "Depth":
                        returnVal = e.Depth;
                        break;
                    case "Limit":
                        returnVal = e.Limit;
                        break;
                    case "PlotMeasurement":
                        returnVal = e.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        returnVal = e.PlotMeasurementId;
                        break;
                    case "StationNumber":
                        returnVal = e.StationNumber;
                        break;
                    case "Transect":
                        returnVal = e.Transect;
                        break;
                    case "TransectId":
                        returnVal = e.TransectId;
                        break;
                    case "SubstrateType":
                        returnVal = e.SubstrateType;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, e);
                        break;
                }
            }

            return returnVal;
        }

        #endregion
    }
}
