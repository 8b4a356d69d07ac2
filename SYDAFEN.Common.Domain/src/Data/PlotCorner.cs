/*
 * Holds one corner of a plot measurement, with its number, azimuth and distance, linked to its
 * parent through PlotMeasurementId. Each mapped setter passes its own property name to Set, so the
 * base class can record the change under that name. GetProxy lets the mapping layer read each
 * property by a name string instead of by reflection.
 */
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("PlotCorner")]
    public class PlotCorner : IdSelfTracking
    {
        private int? _azimuth;
        private float? _distance;
        private int? _number;
        private Guid _plotMeasurementId;

        /// <summary>
        /// Not tracked. The mapped link is PlotMeasurementId, and setting one does not update the
        /// other.
        /// </summary>
        public PlotMeasurement PlotMeasurement { get; set; }
        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            // The string passed to Set must match the property name exactly. Renaming a property
            // means changing this string and its GetProxy case as well.
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        [EntityMap]
        public int? Number
        {
            get { return _number; }
            set { Set("Number", value, ref _number); }
        }

        [EntityMap]
        public int? Azimuth
        {
            get { return _azimuth; }
            set { Set("Azimuth", value, ref _azimuth); }
        }

        [EntityMap]
        public float? Distance
        {
            get { return _distance; }
            set { Set("Distance", value, ref _distance); }
        }

        /// <summary>
        /// Name-based property reader for the mapping layer. An unknown name is passed to
        /// ProxyData, and the method returns null for a null object.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object objReturn = null;
            if (obj != null)
            {
                // The cast throws InvalidCastException if obj is not a PlotCorner.
                var plotCorner = (PlotCorner)obj;

                // Names are matched exactly, including case. Number, Azimuth and Distance are
                // nullable, so they come back as null when they have no value.
                switch (name)
                {
                    case "Id":
                        objReturn = plotCorner.Id;
                        break;
                    case "PlotMeasurement":
                        objReturn = plotCorner.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        objReturn = plotCorner.PlotMeasurementId;
                        break;
                    case "Number":
                        objReturn = plotCorner.Number;
                        break;
                    case "Azimuth":
                        objReturn = plotCorner.Azimuth;
                        break;
                    case "Distance":
                        objReturn = plotCorner.Distance;
                        break;
                    // If GetProxyOutOfRange returns, the result stays null. Any new property that
                    // must be readable by name needs its own case above.
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return objReturn;
        }
    }
}
