/*
 * Holds one interpretation of stand succession for a VRI sample measurement as code fields, a
 * comment and a nullable percentage of living old trees. It also has two child lists of ranked
 * disturbances and sequenced tree species, and each child holds this object's key in
 * SuccessionInterpretationGuid.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;
    using System.Collections.Generic;

    public class SuccessionInterpretation {
        /// <summary>
        /// Both lists start empty, so children can be added at once. Their order comes only from
        /// the Rank and SequenceNumber values in each child, and the List enforces neither order
        /// nor uniqueness.
        /// </summary>
        public SuccessionInterpretation() {
            SuccessionInterpretationDisturbances = new List<SuccessionInterpretationDisturbance>();
            SuccessionInterpretationTreeSpecies = new List<SuccessionInterpretationTreeSpecies>();
        }

        public string CanopyGapsCode { get; set; }
        public string CommentText { get; set; }
        public string OldGrowthForestCode { get; set; }
        /// <summary>
        /// This is nullable, so an interpretation with no recorded percentage is null rather than
        /// 0.
        /// </summary>
        public int? PercentLivingOldTrees { get; set; }
        public string SnagsCode { get; set; }
        public string SnagsCwdRatingCode { get; set; }
        public string StandAgeCode { get; set; }
        public string StructuralStagesCode { get; set; }
        public string SuccessionalStabilityCode { get; set; }
        public ICollection<SuccessionInterpretationDisturbance> SuccessionInterpretationDisturbances { get; set; }
        public Guid SuccessionInterpretationGuid { get; set; }
        public ICollection<SuccessionInterpretationTreeSpecies> SuccessionInterpretationTreeSpecies { get; set; }
        public string TreeAgeCode { get; set; }
        public string TreeHarvestingCode { get; set; }
        public string TreeSizeCode { get; set; }
        public string VerticalStructureCode { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
