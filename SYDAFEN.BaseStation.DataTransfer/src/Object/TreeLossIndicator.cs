/*
 * Holds one serializable loss indicator on a tree measurement: form, scar and severity codes,
 * frequency, width and a location range, all nullable where numeric.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    [Serializable()]
    public class TreeLossIndicator {
        public string FormCode { get; set; }
        public string FormSeverityImpactCode { get; set; }
        public int? Frequency { get; set; }
        public float? IndicatorWidth { get; set; }
        /// <summary>
        /// LocationFrom and LocationTo are separate nullable floats; nothing here keeps From at or
        /// below To.
        /// </summary>
        public float? LocationFrom { get; set; }
        public float? LocationTo { get; set; }
        public string ScarOccurrenceCode { get; set; }
        public int? StemsBelowDbh { get; set; }
        public string StemScarOccurrenceCode { get; set; }
        public string StemScarSeverityCode { get; set; }
        public string TreeLossIndicatorCode { get; set; }
        public Guid TreeLossIndicatorGuid { get; set; }
        public string TreeLossIndLocnCode { get; set; }
        public Guid TreeMeasurementGuid { get; set; }
    }
}
