/*
 * Holds one disturbance code with an integer Rank under a succession interpretation; an unset Rank
 * reads 0.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class SuccessionInterpretationDisturbance {
        public string DisturbanceCode { get; set; }
        public int Rank { get; set; }
        public Guid SuccessionInterpretationDisturbanceGuid { get; set; }
        public Guid SuccessionInterpretationGuid { get; set; }
    }
}
