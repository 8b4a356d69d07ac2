/*
 * Defines a serializable, entity-mapped substrate record tied to a transect and a plot
 * measurement, with an optional depth and station number and lookup-coded limit and substrate
 * type. Mapped scalar properties write through the inherited Set helper. The PlotMeasurement and
 * Transect navigation properties are plain auto-properties with no EntityMap. GetProxy reads any
 * of these back by name.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using System;
using SYDAFEN.Common.Utility.Tracking;
namespace SYDAFEN.Common.Domain.Data
{

    [System.Serializable()]
    [EntityMap("SurfaceSubstrate")]
    public class SurfaceSubstrate : IdSelfTracking
    {

        private int? _depth;
        private string _limit;
        private Guid _plotMeasurementId;
        private int? _stationNumber;
        private string _substrateType;
        private Guid _transectId;


        [EntityMap]
        public int? Depth
        {
            get { return _depth; }
            set { Set(() => Depth, value, ref _depth); }
        }

        [EntityMap]
        [LookupSource("SubstrateLimit")]
        public string Limit
        {
            get { return _limit; }
            set { Set(() => Limit, value, ref _limit); }
        }


        /// <summary>
        /// A plain auto-property, unlike the SetObject navigation properties on the other entities.
        /// Assigning it bypasses Set and leaves PlotMeasurementId as it was.
        /// </summary>
        public PlotMeasurement PlotMeasurement { get; set; }
        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set(() => PlotMeasurementId, value, ref _plotMeasurementId); }
        }
        [EntityMap]
        public int? StationNumber
        {
            get { return _stationNumber; }
            set { Set(() => StationNumber, value, ref _stationNumber); }
        }
        [EntityMap]
        [LookupSource("SubstrateType")]
        public string SubstrateType
        {
            get { return _substrateType; }
            set { Set(() => SubstrateType, value, ref _substrateType); }
        }


        /// <summary>
        /// Also a plain auto-property, so assigning it does not change TransectId; the object and
        /// its id are set separately.
        /// </summary>
        public Transect Transect { get; set; }

        [EntityMap]
        public Guid TransectId
        {
            get { return _transectId; }
            set { Set(() => TransectId, value, ref _transectId); }
        }



        /// <summary>
        /// Returns the named property boxed as object; for example, Depth 15 comes back as a boxed
        /// int 15, and an unset Depth as null. PlotMeasurement and Transect come back as their
        /// objects. A null obj gives null, another type throws InvalidCastException, and unknown
        /// names go to ProxyData.GetProxyOutOfRange, with null returned if that call returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (SurfaceSubstrate)obj;
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "Depth":
                        result = entity.Depth;
                        break;
                    case "Limit":
                        result = entity.Limit;
                        break;
                    case "PlotMeasurement":
                        result = entity.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        result = entity.PlotMeasurementId;
                        break;
                    case "StationNumber":
                        result = entity.StationNumber;
                        break;
                    case "Transect":
                        result = entity.Transect;
                        break;
                    case "TransectId":
                        result = entity.TransectId;
                        break;
                    case "SubstrateType":
                        result = entity.SubstrateType;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return result;
        }

    }
}
