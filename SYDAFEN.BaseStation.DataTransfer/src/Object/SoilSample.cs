/*
 * Holds one serializable soil sample: its number, method, type, pit location and size values. A
 * list of SoilSampleHorizon rows point back through SoilSampleGuid; the constructor starts that
 * list empty.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class SoilSample {
        public SoilSample() {
            SoilSampleHorizons = new List<SoilSampleHorizon>();
        }

        public string HorizonMeasurementTypeCode { get; set; }
        /// <summary>
        /// The depths and sizes are non-nullable, so unset values read 0; nothing here makes the
        /// top depth lie above the bottom depth.
        /// </summary>
        public float SampleBottomDepth { get; set; }
        public int SampleLength { get; set; }
        public int SampleNumber { get; set; }
        public float SampleTopDepth { get; set; }
        public int SampleVolume { get; set; }
        public int SampleWidth { get; set; }
        public string SoilPitLocationCode { get; set; }
        public Guid SoilSampleGuid { get; set; }
        public ICollection<SoilSampleHorizon> SoilSampleHorizons { get; set; }
        public string SoilSampleMethodCode { get; set; }
        public string SoilSampleTypeCode { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
