/*
 * Serves lookup reference data by passing each request to the ILookupRepository given to the base
 * LookupCodeProvider, which it reads back through the inherited _Repository field. Most members
 * return the repository's value unchanged. The BGC phase, variant and site-series queries instead
 * copy the result into a list and run ReplaceNullWithEmpty on that list before returning it.
 * Nothing in this class caches data, so every read goes to the repository again.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.Core
{
    public class LookupProcessor : LookupCodeProvider, ILookupProcessor
    {
        /// <summary>
        /// The repository is handed straight to LookupCodeProvider, and every member below reaches
        /// it only through _Repository.
        /// </summary>
        public LookupProcessor(ILookupRepository repository)
            : base(repository)
        {
        }

        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues
        {
            get
            {
                return _Repository.BasalAreaFactorValues;
            }
        }

        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall
        {
            get
            {
                return _Repository.BasalAreaFactorValuesGroundCall;
            }
        }

        /// <summary>
        /// The answer for this zone, subzone, variant and phase combination comes from the
        /// repository alone, with no local checks.
        /// </summary>
        public bool BgcExists(string zone, string subzone, string variant, string phase)
        {
            return _Repository.BgcExists(zone, subzone, variant, phase);
        }

        public IEnumerable<string> BgcPhases(string zone, string subzone, string variant)
        {
            // ToList gives ReplaceNullWithEmpty a concrete list to work on. Its return value is
            // not used, so callers get this list in whatever state that call leaves it.
            var phases = _Repository.BgcPhases(zone, subzone, variant).ToList();
            phases.ReplaceNullWithEmpty();
            return phases;
        }

        public IEnumerable<string> BgcSiteSeries(string zone, string subzone, string variant, string phase)
        {
            // Built the same way as the phases: copy to a list, run ReplaceNullWithEmpty on it,
            // then return that same list.
            var ssList = _Repository.BgcSiteSeries(zone, subzone, variant, phase).ToList();
            ssList.ReplaceNullWithEmpty();
            return ssList;
        }

        public IEnumerable<string> BgcSubzones(string zone)
        {
            // Unlike phases, variants and site series, subzones come back as the repository's own
            // sequence, with no list copy and no ReplaceNullWithEmpty.
            return _Repository.BgcSubzones(zone);
        }

        public IEnumerable<string> BgcVariants(string zone, string subzone)
        {
           var variants = _Repository.BgcVariants(zone, subzone).ToList();
            variants.ReplaceNullWithEmpty();
            return variants;
        }

        /// <summary>
        /// The only member typed as IList&lt;string&gt;; it returns the repository's list object
        /// itself rather than a copy.
        /// </summary>
        public IList<string> BgcZones
        {
            get
            {
                return _Repository.BgcZones;
            }
        }

        public IEnumerable<BioGeoClimatic> BioGeoClimatics
        {
            get
            {
                return _Repository.BioGeoClimatics;
            }
        }

        public IEnumerable<CallGradeCriteria> CallGradeCriterias
        {
            get
            {
                return _Repository.CallGradeCriteria;
            }
        }

        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings
        {
            get
            {
                return _Repository.DamageAgentSeverityRatings;
            }
        }

        public IEnumerable<DimensionLimits> DimensionLimits
        {
            get
            {
                return _Repository.DimensionLimits;
            }
        }

        public IEnumerable<LandCoverClassification> LandCoverClassifications
        {
            get
            {
                return _Repository.LandCoverClassifications;
            }
        }

        public IEnumerable<ProgramPurpose> ProgramPurposes
        {
            get
            {
                return _Repository.ProgramPurposes;
            }
        }

        public IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues
        {
            get
            {
                return _Repository.SeverityRatingAllowedValues;
            }
        }

        public IEnumerable<TreeSpeciesGradingXRef> TreeSpeciesGradingXRefs
        {
            get
            {
                return _Repository.TreeSpeciesGradingXRefs;
            }
        }

        public IEnumerable<VegetativePhenologicalClass> VegetativePhenologicalClasses
        {
            get
            {
                return _Repository.VegetativePhenologicalClasses;
            }
        }

        public IEnumerable<VegetativeSpecies> VegetativeSpecies
        {
            get
            {
                return _Repository.VegetativeSpecies;
            }
        }
    }
}
