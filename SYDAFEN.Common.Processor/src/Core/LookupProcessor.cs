/*
 * Serves lookup data from the repository given at construction, which the LookupCodeProvider base
 * holds as _Repository. Most members return the repository's result as it comes, read again on
 * every access. The BGC phase, site series and variant queries are first copied into a list and
 * passed to ReplaceNullWithEmpty before being returned.
 */
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Core
{
    public class LookupProcessor : LookupCodeProvider, ILookupProcessor
    {
        #region Constructor

        /// <summary>
        /// The repository goes to the base class, and every member here then reads it through
        /// _Repository.
        /// </summary>
        public LookupProcessor(ILookupRepository repository)
            : base(repository)
        {
        }

        #endregion

        #region ILookupProcessor Members

        /// <summary>
        /// Two basal area factor sets are exposed, a general one and a ground call one, each taken
        /// from its own repository property.
        /// </summary>
        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues => _Repository.BasalAreaFactorValues;
        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall => _Repository.BasalAreaFactorValuesGroundCall;

        public bool BgcExists(string zone, string subzone, string variant, string phase)
        {
            return _Repository.BgcExists(zone, subzone, variant, phase);
        }

        /// <summary>
        /// The BGC queries narrow level by level: zone, then subzone, variant and phase, with each
        /// level taking its parent keys as arguments.
        /// </summary>
        public IEnumerable<string> BgcPhases(string zone, string subzone, string variant)
        {
            // ToList materialises the query, and the same list instance given to
            // ReplaceNullWithEmpty is the one returned, so callers see it as that call leaves it.
            var bgcPhases = _Repository.BgcPhases(zone, subzone, variant).ToList();
            bgcPhases.ReplaceNullWithEmpty();

            return bgcPhases;
        }

        public IEnumerable<string> BgcSiteSeries(string zone, string subzone, string variant, string phase)
        {
            var bgcSiteSeries = _Repository.BgcSiteSeries(zone, subzone, variant, phase).ToList();
            bgcSiteSeries.ReplaceNullWithEmpty();

            return bgcSiteSeries;
        }

        /// <summary>
        /// Unlike variants, phases and site series, subzones are returned as the repository gives
        /// them, with no ReplaceNullWithEmpty step.
        /// </summary>
        public IEnumerable<string> BgcSubzones(string zone)
        {
            return _Repository.BgcSubzones(zone);
        }

        public IEnumerable<string> BgcVariants(string zone, string subzone)
        {
            var bgcVariants = _Repository.BgcVariants(zone, subzone).ToList();
            bgcVariants.ReplaceNullWithEmpty();

            return bgcVariants;
        }

        /// <summary>
        /// Hands out the repository's IList itself, with no copy made here.
        /// </summary>
        public IList<string> BgcZones => _Repository.BgcZones;

        public IEnumerable<BioGeoClimatic> BioGeoClimatics => _Repository.BioGeoClimatics;

        public IEnumerable<CallGradeCriteria> CallGradeCriterias => _Repository.CallGradeCriteria;

        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings => _Repository.DamageAgentSeverityRatings;

        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatingsAll => _Repository.DamageAgentSeverityRatingsAll;

        public IEnumerable<DimensionLimits> DimensionLimits => _Repository.DimensionLimits;

        public IEnumerable<LandCoverClassification> LandCoverClassifications => _Repository.LandCoverClassifications;

        public IEnumerable<ProgramPurpose> ProgramPurposes => _Repository.ProgramPurposes;

        public IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues => _Repository.SeverityRatingAllowedValues;

        public IEnumerable<TreeSpeciesGradingXRef> TreeSpeciesGradingXRefs => _Repository.TreeSpeciesGradingXRefs;

        public IEnumerable<VegetativePhenologicalClass> VegetativePhenologicalClasses => _Repository.VegetativePhenologicalClasses;

        public IEnumerable<VegetativeSpecies> VegetativeSpecies => _Repository.VegetativeSpecies;

        #endregion
    }
}
