/*
 * Declares the lookup lists a processor exposes on top of ILookupCodeProvider: basal area factors,
 * biogeoclimatic data, call grade criteria, damage severity ratings, dimension limits, land cover,
 * program purposes, grading cross-references and vegetative classes and species.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Extensions;
namespace SYDAFEN.Common.Processor.Core
{
    public interface ILookupProcessor : Lookup.ILookupCodeProvider
    {
        IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues { get; }
        IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall { get; }
        IList<string> BgcZones { get; }
        IEnumerable<BioGeoClimatic> BioGeoClimatics { get; }
        IEnumerable<CallGradeCriteria> CallGradeCriterias { get; }
        IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings { get; }
        IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatingsAll { get; }
        IEnumerable<DimensionLimits> DimensionLimits { get; }
        IEnumerable<LandCoverClassification> LandCoverClassifications { get; }
        IEnumerable<ProgramPurpose> ProgramPurposes { get; }
        IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues { get; }
        IEnumerable<TreeSpeciesGradingXRef> TreeSpeciesGradingXRefs { get; }
        IEnumerable<VegetativePhenologicalClass> VegetativePhenologicalClasses { get; }
        IEnumerable<VegetativeSpecies> VegetativeSpecies { get; }
        /// <summary>
        /// BgcExists checks one full zone, subzone, variant and phase combination.
        /// </summary>
        bool BgcExists(string zone, string subzone, string variant, string phase);
        /// <summary>
        /// The BGC queries narrow step by step: a zone gives subzones, zone and subzone give
        /// variants, adding a variant gives phases, and adding a phase gives site series.
        /// </summary>
        IEnumerable<string> BgcPhases(string zone, string subzone, string variant);
        IEnumerable<string> BgcSiteSeries(string zone, string subzone, string variant, string phase);
        IEnumerable<string> BgcSubzones(string zone);
        IEnumerable<string> BgcVariants(string zone, string subzone);
    }
}
