/*
 * Models one numbered micro-plot within a range measurement, recording a collected answer, a
 * forage degree code, an optional measured area, a transect key, and a child collection of
 * RangeMicroPlotLayer records. The constructor creates the empty Layers collection, which extends
 * the chain RangeMeasurement to RangeMicroPlot to RangeMicroPlotLayer. Scalar setters pass through
 * Set, and the parent reference and the collection pass through SetObject. GetProxy returns any
 * listed property by name as a boxed object.
 */
#region

using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("RangeMicroPlot")]
    public class RangeMicroPlot : IdSelfTracking
    {
        #region Fields

        /// <summary>
        /// Stored as a free string; this class does no check against the YesNo lookup source, which
        /// is only declared by an attribute on the property.
        /// </summary>
        private string _collected;
        private string _forageDegree;
        private IIdSelfTrackingCollection<RangeMicroPlotLayer> _layers;
        private float? _measuredArea;
        /// <summary>
        /// A plain int, so two micro-plots under one measurement can share a Number; this class
        /// enforces no uniqueness.
        /// </summary>
        private int _number;
        private RangeMeasurement _rangeMeasurement;
        private Guid _rangeMeasurementId;
        /// <summary>
        /// A non-nullable Guid with no matching object reference property, so it is Guid.Empty
        /// until assigned.
        /// </summary>
        private Guid _transectId;

        #endregion

        #region Constructors

        public RangeMicroPlot()
        {
            Layers = new IdSelfTrackingCollection<RangeMicroPlotLayer>();
        }

        #endregion

        #region Properties

        [EntityMap]
        [LookupSource("YesNo")]
        public string Collected
        {
            get => _collected;
            set => Set(nameof(Collected), value, ref _collected);
        }

        [LookupSource("HerbaceousForageDegree")]
        [EntityMap]
        public string ForageDegree
        {
            get => _forageDegree;
            set => Set(nameof(ForageDegree), value, ref _forageDegree);
        }

        public IIdSelfTrackingCollection<RangeMicroPlotLayer> Layers
        {
            get => _layers;
            set => SetObject(nameof(Layers), value, ref _layers);
        }

        [EntityMap]
        public float? MeasuredArea
        {
            get => _measuredArea;
            set => Set(nameof(MeasuredArea), value, ref _measuredArea);
        }

        [EntityMap]
        public int Number
        {
            get => _number;
            set => Set(nameof(Number), value, ref _number);
        }

        /// <summary>
        /// A back reference to the parent; it is not mapped, and it is set independently of
        /// RangeMeasurementId.
        /// </summary>
        public RangeMeasurement RangeMeasurement
        {
            get => _rangeMeasurement;
            set => SetObject(nameof(RangeMeasurement), value, ref _rangeMeasurement);
        }

        [EntityMap]
        public Guid RangeMeasurementId
        {
            get => _rangeMeasurementId;
            set => Set(nameof(RangeMeasurementId), value, ref _rangeMeasurementId);
        }

        [EntityMap]
        public Guid TransectId
        {
            get => _transectId;
            set => Set(nameof(TransectId), value, ref _transectId);
        }

        #endregion

        /// <summary>
        /// A null obj returns null before any cast; an obj of another type fails at the cast with
        /// InvalidCastException.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object ret = null;
            if (obj != null)
            {
                var val = (RangeMicroPlot) obj;
                switch (name)
                {
                    case "Id":
                        ret = val.Id;
                        break;
                    case "Collected":
                        ret = val.Collected;
                        break;
                    case "ForageDegree":
                        ret = val.ForageDegree;
                        break;
                    case "Layers":
                        ret = val.Layers;
                        break;
                    case "MeasuredArea":
                        ret = val.MeasuredArea;
                        break;
                    case "Number":
                        ret = val.Number;
                        break;
                    case "RangeMeasurement":
                        ret = val.RangeMeasurement;
                        break;
                    case "RangeMeasurementId":
                        ret = val.RangeMeasurementId;
                        break;
                    case "TransectId":
                        ret = val.TransectId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, val);
                        break;
                }
            }

            // A null MeasuredArea or an unset string comes back as null, which cannot be told
            // apart from the null returned for a null obj.
            return ret;
        }
    }
}
