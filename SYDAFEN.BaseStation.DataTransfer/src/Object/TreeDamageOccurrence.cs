/*
 * Holds one serializable damage occurrence on a tree measurement, with a sequence number, a
 * severity rating string and a damage agent severity key.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    [Serializable()]
    public class TreeDamageOccurrence {
        public Guid DamageAgentSeverityGuid { get; set; }
        public int SequenceNumber { get; set; }
        public string SeverityRatingValue { get; set; }
        public Guid TreeDamageOccurrenceGuid { get; set; }
        public Guid TreeMeasurementGuid { get; set; }
    }
}
