/*
 * Holds one flat record of site features for a VRI sample measurement: aspect, slope, elevation,
 * substrate and water percentages, and hazard and terrain codes. Most numbers and flags are
 * nullable, so a value that was not recorded is null rather than zero.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class SiteFeatureAssessment {
        public int? AspectBearing { get; set; }
        public bool? AspectLevelInd { get; set; }
        public int? BedrockSubstratePercent { get; set; }
        public bool? BetweenPlotGulliesInd { get; set; }
        public string CommentText { get; set; }
        public int? Elevation { get; set; }
        public string FloodHazardCode { get; set; }
        public int? FlowingWaterPercent { get; set; }
        /// <summary>
        /// MainPlotGulliesInd, SlopeFailureIntegratedInd and SoilFeatureApplicabilityInd are plain
        /// bool. Unlike the bool? flags, they read false when never set and cannot mean not
        /// recorded.
        /// </summary>
        public bool MainPlotGulliesInd { get; set; }
        public string MeasrmntLocationCode { get; set; }
        public string MicrotopographyCode { get; set; }
        public int? RockFragmentSubstratePct { get; set; }
        public Guid SiteFeatureAssessmentGuid { get; set; }
        public string SitePositionMesoCode { get; set; }
        public bool? SlopeFailureBetweenInd { get; set; }
        public bool SlopeFailureIntegratedInd { get; set; }
        public int? SlopePercent { get; set; }
        public bool SoilFeatureApplicabilityInd { get; set; }
        public int? StandingWaterPercent { get; set; }
        public string SurfaceShapeCode { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
