/*
 * Holds one site series entry within an ecosystem description, with soil moisture and nutrient
 * codes and a nullable percentage. Its SiteEcosystemDescGuid ties it to its description by key.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class SiteEcosystemLocation {
        public string BecSiteSeries { get; set; }
        public Guid LandCoverClsfctnGuid { get; set; }
        public string SiteDescriptionLocationCode { get; set; }
        public Guid SiteEcosystemDescGuid { get; set; }
        public Guid SiteEcosystemLocationGuid { get; set; }
        public int? SiteSeriesPercentage { get; set; }
        public string SoilMoistureRegimeCode { get; set; }
        public string SoilNutrientRegimeCode { get; set; }
    }
}
