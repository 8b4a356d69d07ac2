/*
 * Holds one tree species and currency code at a SequenceNumber under a succession interpretation;
 * an unset SequenceNumber reads 0.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class SuccessionInterpretationTreeSpecies {
        public string CurrencyCode { get; set; }
        public int SequenceNumber { get; set; }
        public Guid SuccessionInterpretationGuid { get; set; }
        public Guid SuccessionInterpretationTreeSpeciesGuid { get; set; }
        public string TreeSpeciesCode { get; set; }
    }
}
