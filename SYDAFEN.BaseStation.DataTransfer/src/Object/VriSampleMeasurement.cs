/*
 * Gathers everything recorded for one VRI sample measurement: debris pieces, shrub and stump
 * tallies, site and soil feature assessments, soil samples, surface substrates and vegetation
 * data, plus single range, small woody debris and succession records. Child records such as
 * VegetativeLayerSummary and VegetativeSampleItem point back to it through
 * VriSampleMeasurementGuid.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class VriSampleMeasurement
    {
        /// <summary>
        /// Every collection starts as an empty list, so consumers can iterate or add without null
        /// checks, while the single-object members stay null until assigned.
        /// </summary>
        public VriSampleMeasurement()
        {
            CoarseWoodyDebrisPieces = new List<CoarseWoodyDebrisPiece>();
            ShrubTallies = new List<ShrubTally>();
            SiteFeatureAssessments = new List<SiteFeatureAssessment>();
            SoilFeatureAssessments = new List<SoilFeatureAssessment>();
            SoilSamples = new List<SoilSample>();
            StumpTallies = new List<StumpTally>();
            SurfaceSubstrates = new List<SurfaceSubstrate>();
            VegetativeLayerSummaries = new List<VegetativeLayerSummary>();
            VegetativeSampleItems = new List<VegetativeSampleItem>();
        }

        public ICollection<CoarseWoodyDebrisPiece> CoarseWoodyDebrisPieces { get; set; }

        public string CommentText { get; set; }

        public RangeMeasurement RangeMeasurement { get; set; }

        /// <summary>
        /// A key separate from VriSampleMeasurementGuid; TreeMeasurement carries a property with
        /// this same name.
        /// </summary>
        public Guid SampleMeasurementGuid { get; set; }

        public ICollection<ShrubTally> ShrubTallies { get; set; }

        public ICollection<SiteFeatureAssessment> SiteFeatureAssessments { get; set; }

        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement { get; set; }

        public ICollection<SoilFeatureAssessment> SoilFeatureAssessments { get; set; }

        public ICollection<SoilSample> SoilSamples { get; set; }

        public ICollection<StumpTally> StumpTallies { get; set; }

        public SuccessionHistory SuccessionHistory { get; set; }

        public SuccessionInterpretation SuccessionInterpretation { get; set; }

        public ICollection<SurfaceSubstrate> SurfaceSubstrates { get; set; }

        public ICollection<VegetativeLayerSummary> VegetativeLayerSummaries { get; set; }

        public ICollection<VegetativeSampleItem> VegetativeSampleItems { get; set; }

        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
