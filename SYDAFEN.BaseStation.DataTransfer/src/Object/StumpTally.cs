/*
 * Holds one serializable stump tally row: species, sizes, soundness, bark, wood and damage codes,
 * and wildlife use, keyed to a VRI sample measurement.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    [Serializable()]
    public class StumpTally {
        public string BarkRetentionCode { get; set; }
        public string CommentText { get; set; }
        public string DamageAgentCode { get; set; }
        public float? DiameterInsideBark { get; set; }
        public float? DiameterOutsideBark { get; set; }
        public float? Length { get; set; }
        public int? SoundWoodPercent { get; set; }
        /// <summary>
        /// StumpOccurrenceFrequency is a plain int, so an unset tally reads 0; the measured sizes
        /// above it are nullable instead.
        /// </summary>
        public int StumpOccurrenceFrequency { get; set; }
        public Guid StumpTallyGuid { get; set; }
        public string TreeSpeciesCode { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
        public string WildlifeUseCode { get; set; }
        public string WoodConditionCode { get; set; }
    }
}
