/*
 * Holds one substrate reading at a numbered station, linked by Guid to both a VRI sample
 * measurement and a transect; its depth is nullable.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class SurfaceSubstrate {
        public int StationNumber { get; set; }
        public int? SubstrateDepth { get; set; }
        public string SubstrateLimitCode { get; set; }
        public string SubstrateTypeCode { get; set; }
        public Guid SurfaceSubstrateGuid { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
        public Guid VriTransectGuid { get; set; }
    }
}
