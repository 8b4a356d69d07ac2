/*
 * Contract for a lookup repository built on IBaseRepository. It covers basal area factors,
 * biogeoclimatic units, call grade criteria, damage ratings, dimension limits, land cover, species
 * lists, a validation version id and named code lists.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Repository
{
    public interface ILookupRepository : IBaseRepository
    {
        IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues { get; }
        IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall { get; }
        IList<string> BgcZones { get; }
        IEnumerable<BioGeoClimatic> BioGeoClimatics { get; }
        IEnumerable<CallGradeCriteria> CallGradeCriteria { get; }
        IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings { get; }
        IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatingsAll { get; }
        IEnumerable<DimensionLimits> DimensionLimits { get; }
        IEnumerable<LandCoverClassification> LandCoverClassifications { get; }
        IEnumerable<ProgramPurpose> ProgramPurposes { get; }
        IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues { get; }
        IEnumerable<TreeSpeciesGradingXRef> TreeSpeciesGradingXRefs { get; }
        Guid ValidationVersionId { get; }
        IEnumerable<VegetativePhenologicalClass> VegetativePhenologicalClasses { get; }
        IEnumerable<VegetativeSpecies> VegetativeSpecies { get; }
        /// <summary>
        /// The BGC methods take a growing prefix of the hierarchy. Zone gives subzones, and zone
        /// plus subzone gives variants. Adding variant gives phases, and adding phase gives site
        /// series or an existence check.
        /// </summary>
        bool BgcExists(string zone, string subzone, string variant, string phase);
        IEnumerable<string> BgcPhases(string zone, string subzone, string variant);
        IEnumerable<string> BgcSiteSeries(string zone, string subzone, string variant, string phase);
        IEnumerable<string> BgcSubzones(string zone);
        IEnumerable<string> BgcVariants(string zone, string subzone);
        /// <summary>
        /// Declared in addition to the Dispose inherited through IBaseRepository.
        /// </summary>
        void CloseConnection();
        /// <summary>
        /// For one code name, Codes returns Code objects and CodeValues and CodeDescriptions return
        /// strings, while Description returns the text for a single value.
        /// </summary>
        IEnumerable<string> CodeDescriptions(string codeName);
        IList<Code> Codes(string codeName);
        IEnumerable<string> CodeValues(string codeName);
        string Description(string codeName, string value);
    }
}
