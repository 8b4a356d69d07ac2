/*
 * Serializable, entity-mapped record of one forest cover layer's estimated and optional measured
 * total percent for a plot measurement. Each setter passes its own property name as a string to
 * the base Set or SetObject, and GetProxy returns values by those same names. Only properties
 * marked EntityMap are mapped: the PlotMeasurement object is not, while its PlotMeasurementId is.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("VegetativeLayerSummary")]
    public class VegetativeLayerSummary : CommentedIdSelfTracking
    {
        private float _estimatedTotalPercent;
        private string _forestCoverLayer;
        /// <summary>
        /// Nullable, so a measured total may be absent, while the estimated total always holds a
        /// value, zero by default.
        /// </summary>
        private float? _measuredTotalPercent;
        private PlotMeasurement _plotMeasurement;
        private Guid _plotMeasurementId;

        [EntityMap]
        public float EstimatedTotalPercent
        {
            get { return _estimatedTotalPercent; }
            // The name string must stay equal to the property name, matching its case label in
            // GetProxy.
            set { Set("EstimatedTotalPercent", value, ref _estimatedTotalPercent); }
        }

        [LookupSource("ForestCoverLayer")]
        [EntityMap]
        public string ForestCoverLayer
        {
            get { return _forestCoverLayer; }
            set { Set("ForestCoverLayer", value, ref _forestCoverLayer); }
        }

        [EntityMap]
        public float? MeasuredTotalPercent
        {
            get { return _measuredTotalPercent; }
            set { Set("MeasuredTotalPercent", value, ref _measuredTotalPercent); }
        }

        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        /// <summary>
        /// Returns the boxed value of the named property, or null when obj is null. A non-summary
        /// obj makes the cast throw. Names match case-sensitively: ForestCoverLayer works, but
        /// forestCoverLayer falls through to GetProxyOutOfRange and yields null.
        /// MeasuredTotalPercent gives null when it has no value.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            if (obj == null)
            {
                return null;
            }

            var summary = (VegetativeLayerSummary) obj;
            switch (name)
            {
                case "Id":
                    return summary.Id;
                case "Comments":
                    return summary.Comments;
                case "EstimatedTotalPercent":
                    return summary.EstimatedTotalPercent;
                case "ForestCoverLayer":
                    return summary.ForestCoverLayer;
                case "MeasuredTotalPercent":
                    return summary.MeasuredTotalPercent;
                case "PlotMeasurement":
                    return summary.PlotMeasurement;
                case "PlotMeasurementId":
                    return summary.PlotMeasurementId;
            }

            ProxyData.GetProxyOutOfRange(name, summary);
            return null;
        }
    }
}
