/*
 * Models a range measurement that belongs to a plot measurement, with an optional area, collected
 * flags and weights for forbs and graminoids, a plot segment code, and a child collection of
 * RangeMicroPlot records. The constructor creates an empty micro-plot collection, so
 * RangeMicroPlots is non-null on a new instance unless it is later set to null. Mapped scalar
 * setters go through Set, and the parent reference and the collection go through SetObject. The
 * static GetProxy maps a property name to its boxed value, including Comments and Id from the base
 * class.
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
    [EntityMap("RangeMeasurement")]
    public class RangeMeasurement : CommentedIdSelfTracking
    {
        #region Fields

        /// <summary>
        /// All measured values are nullable, so an unrecorded value (null) stays distinct from a
        /// recorded zero.
        /// </summary>
        private float? _defaultMeasuredArea;
        /// <summary>
        /// The collected flags here are bool?, while RangeMicroPlot.Collected is a string tied to
        /// the YesNo lookup source, so the two are not interchangeable types.
        /// </summary>
        private bool? _forbsCollected;
        private float? _forbsWeight;
        private bool? _graminoidsCollected;
        private float? _graminoidsWeight;
        private PlotMeasurement _plotMeasurement;
        private Guid _plotMeasurementId;
        private string _plotSegment;
        private IIdSelfTrackingCollection<RangeMicroPlot> _rangeMicroPlots;

        #endregion

        #region Constructors

        public RangeMeasurement()
        {
            // The assignment goes through the property setter, so SetObject is called during
            // construction, whereas ReferencePoint wraps the same step in TrackingOff and
            // TrackingOn.
            RangeMicroPlots = new IdSelfTrackingCollection<RangeMicroPlot>();
        }

        #endregion

        #region Properties

        [EntityMap]
        public float? DefaultMeasuredArea
        {
            get => _defaultMeasuredArea;
            set => Set(nameof(DefaultMeasuredArea), value, ref _defaultMeasuredArea);
        }

        [EntityMap]
        public bool? ForbsCollected
        {
            get => _forbsCollected;
            set => Set(nameof(ForbsCollected), value, ref _forbsCollected);
        }

        [EntityMap]
        public float? ForbsWeight
        {
            get => _forbsWeight;
            set => Set(nameof(ForbsWeight), value, ref _forbsWeight);
        }

        [EntityMap]
        public bool? GraminoidsCollected
        {
            get => _graminoidsCollected;
            set => Set(nameof(GraminoidsCollected), value, ref _graminoidsCollected);
        }

        [EntityMap]
        public float? GraminoidsWeight
        {
            get => _graminoidsWeight;
            set => Set(nameof(GraminoidsWeight), value, ref _graminoidsWeight);
        }

        /// <summary>
        /// The parent reference is unmapped and is kept separately from PlotMeasurementId; neither
        /// setter updates the other.
        /// </summary>
        public PlotMeasurement PlotMeasurement
        {
            get => _plotMeasurement;
            set => SetObject(nameof(PlotMeasurement), value, ref _plotMeasurement);
        }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get => _plotMeasurementId;
            set => Set(nameof(PlotMeasurementId), value, ref _plotMeasurementId);
        }

        [EntityMap]
        [LookupSource("PlotSegment")]
        public string PlotSegment
        {
            get => _plotSegment;
            set => Set(nameof(PlotSegment), value, ref _plotSegment);
        }

        /// <summary>
        /// The setter accepts any value, including null, and replaces the collection created in the
        /// constructor.
        /// </summary>
        public IIdSelfTrackingCollection<RangeMicroPlot> RangeMicroPlots
        {
            get => _rangeMicroPlots;
            set => SetObject(nameof(RangeMicroPlots), value, ref _rangeMicroPlots);
        }

        #endregion

        private static object GetProxy(object obj, string name)
        {
            object ret = null;
            if (obj != null)
            {
                var val = (RangeMeasurement) obj;
                switch (name)
                {
                    case "Id":
                        ret = val.Id;
                        break;
                    case "Comments":
                        ret = val.Comments;
                        break;
                    case "ForbsCollected":
                        ret = val.ForbsCollected;
                        break;
                    // The cases do not follow field order. Only the exact name matters, because a
                    // switch on a string uses ordinal, case-sensitive comparison.
                    case "DefaultMeasuredArea":
                        ret = val.DefaultMeasuredArea;
                        break;
                    case "ForbsWeight":
                        ret = val.ForbsWeight;
                        break;
                    case "GraminoidsCollected":
                        ret = val.GraminoidsCollected;
                        break;
                    case "GraminoidsWeight":
                        ret = val.GraminoidsWeight;
                        break;
                    case "PlotMeasurement":
                        ret = val.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        ret = val.PlotMeasurementId;
                        break;
                    case "PlotSegment":
                        ret = val.PlotSegment;
                        break;
                    case "RangeMicroPlots":
                        ret = val.RangeMicroPlots;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, val);
                        break;
                }
            }

            // An empty nullable boxes to null, so a null ForbsWeight returns the same null as a
            // null obj or an unknown name.
            return ret;
        }
    }
}
