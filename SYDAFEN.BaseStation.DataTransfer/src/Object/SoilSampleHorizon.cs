/*
 * Holds one horizon designation tied to a soil sample through SoilSampleGuid.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    [Serializable()]
    public class SoilSampleHorizon {
        public string HorizonDesignation { get; set; }
        public Guid SoilSampleGuid { get; set; }
        public Guid SoilSampleHorizonGuid { get; set; }
    }
}
