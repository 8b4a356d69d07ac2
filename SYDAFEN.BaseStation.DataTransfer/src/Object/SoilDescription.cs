/*
 * Holds one serializable soil horizon row: depth, texture, colour and coarse fragment percentages,
 * keyed to its soil feature assessment by Guid.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    [Serializable()]
    public class SoilDescription {
        /// <summary>
        /// The three class percentages and CoarseFragmentsPercent are stored separately; nothing
        /// here works out one from the others.
        /// </summary>
        public int? CoarseFragmentsCobblePct { get; set; }
        public int? CoarseFragmentsGravelPct { get; set; }
        public int? CoarseFragmentsPercent { get; set; }
        public int? CoarseFragmentsStonePct { get; set; }
        public float? DepthDistanceFromZero { get; set; }
        public int? Horizon { get; set; }
        public string HorizonDescription { get; set; }
        public string SoilColourCode { get; set; }
        public Guid SoilDescriptionGuid { get; set; }
        public Guid SoilFeatureAssessmentGuid { get; set; }
        public string SoilTextureCode { get; set; }
    }
}
