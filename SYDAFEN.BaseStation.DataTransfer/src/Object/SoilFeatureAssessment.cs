/*
 * Holds soil pit findings for one VRI sample measurement: depths to layers, material, drainage,
 * moisture and humus codes, and a classification. A list of SoilDescription rows hold this
 * object's key in SoilFeatureAssessmentGuid. The depths are nullable floats, so a depth that was
 * not measured is null.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class SoilFeatureAssessment {
        /// <summary>
        /// The description list starts empty, so horizon rows can be added at once.
        /// </summary>
        public SoilFeatureAssessment() {
            SoilDescriptions = new List<SoilDescription>();
        }

        public string CommentText { get; set; }
        public float? DepthBedrock { get; set; }
        public float? DepthCarbonates { get; set; }
        public float? DepthFrozenLayer { get; set; }
        public float? DepthMottles { get; set; }
        /// <summary>
        /// DepthNotApplicableInd is a plain bool beside the nullable depths, so a depth can be null
        /// whether this flag is true or false; code that reads them must check both.
        /// </summary>
        public bool DepthNotApplicableInd { get; set; }
        public float? DepthPit { get; set; }
        public float? DepthRootRestPan { get; set; }
        public float? DepthWaterTable { get; set; }
        public string HumusFormCode { get; set; }
        public string MeasrmntLocationCode { get; set; }
        public string PredomSurficialMaterialCode { get; set; }
        public string ScndrySurficialMaterialCode { get; set; }
        public string SoilClassification { get; set; }
        public string SoilColourCode { get; set; }
        public ICollection<SoilDescription> SoilDescriptions { get; set; }
        public string SoilDrainageCode { get; set; }
        public Guid SoilFeatureAssessmentGuid { get; set; }
        public string SoilMoistureCode { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
