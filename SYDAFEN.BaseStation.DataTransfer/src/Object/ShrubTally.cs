/*
 * Holds one shrub tally row: a species, a basal diameter class, an extant code and a stem count,
 * keyed by its own Guid and by VriSampleMeasurementGuid.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class ShrubTally {
        public string BasalDiameterClassCode { get; set; }
        public int NumberOfStems { get; set; }
        public int SequenceNumber { get; set; }
        public string ShrubExtantCode { get; set; }
        public Guid ShrubTallyGuid { get; set; }
        public string VegetativeSpeciesCode { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
