using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.Core
{
    /// <summary>
    /// Read-only lookup lists for survey screens, passed straight from the repository except where
    /// nulls are replaced.
    /// </summary>
    public class LookupProcessor : LookupCodeProvider, ILookupProcessor
    {
        public LookupProcessor(ILookupRepository repository)
            : base(repository)
        {
        }

        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues
        {
            get
            {
                var bafvs = _Repository.BasalAreaFactorValues;
                return bafvs;
            }
        }

        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall
        {
            get
            {
                var bafvs = _Repository.BasalAreaFactorValuesGroundCall;
                return bafvs;
            }
        }

        public bool BgcExists(string zone, string subzone, string variant, string phase)
        {
            var exists = _Repository.BgcExists(zone, subzone, variant, phase);
            return exists;
        }

        public IEnumerable<string> BgcPhases(string zone, string subzone, string variant)
        {
            // Materialised with ToList so nulls can be replaced in place; a null phase shows as an
            // empty string in pick lists.
            var phases = _Repository.BgcPhases(zone, subzone, variant).ToList();
            phases.ReplaceNullWithEmpty();
            return phases;
        }

        public IEnumerable<string> BgcSiteSeries(string zone, string subzone, string variant, string phase)
        {
            // Same null-to-empty replacement as phases, so a missing site series can be listed and
            // selected.
            var ssList = _Repository.BgcSiteSeries(zone, subzone, variant, phase).ToList();
            ssList.ReplaceNullWithEmpty();
            return ssList;
        }

        public IEnumerable<string> BgcSubzones(string zone)
        {
            // Returned as the repository gives it, with no null replacement, unlike phases,
            // variants and site series.
            var subzones = _Repository.BgcSubzones(zone);
            return subzones;
        }

        public IEnumerable<string> BgcVariants(string zone, string subzone)
        {
           // Null variants become empty strings, so a zone/subzone without a variant still has a
           // selectable entry.
           var variants = _Repository.BgcVariants(zone, subzone).ToList();
            variants.ReplaceNullWithEmpty();
            return variants;
        }

        public IList<string> BgcZones
        {
            get
            {
                // The repository's list is returned directly, so changes made by callers would
                // reach that list.
                var list = _Repository.BgcZones;
                return list;
            }
        }

        public IEnumerable<BioGeoClimatic> BioGeoClimatics
        {
            get
            {
                var biogeos = _Repository.BioGeoClimatics;
                return biogeos;
            }
        }

        public IEnumerable<CallGradeCriteria> CallGradeCriterias
        {
            get
            {
                // Exposed under the plural name CallGradeCriterias while the repository property
                // is CallGradeCriteria.
                var criterias = _Repository.CallGradeCriteria;
                return criterias;
            }
        }

        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings
        {
            get
            {
                var datings = _Repository.DamageAgentSeverityRatings;
                return datings;
            }
        }

        public IEnumerable<DimensionLimits> DimensionLimits
        {
            get
            {
                var limits = _Repository.DimensionLimits;
                return limits;
            }
        }

        public IEnumerable<LandCoverClassification> LandCoverClassifications
        {
            get
            {
                var landcoverClassifications = _Repository.LandCoverClassifications;
                return landcoverClassifications;
            }
        }

        public IEnumerable<ProgramPurpose> ProgramPurposes
        {
            get
            {
                var programpurposes = _Repository.ProgramPurposes;
                return programpurposes;
            }
        }

        public IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues
        {
            get
            {
                var ratings = _Repository.SeverityRatingAllowedValues;
                return ratings;
            }
        }

        public IEnumerable<TreeSpeciesGradingXRef> TreeSpeciesGradingXRefs
        {
            get
            {
                var tsgXrefs = _Repository.TreeSpeciesGradingXRefs;
                return tsgXrefs;
            }
        }

        public IEnumerable<VegetativePhenologicalClass> VegetativePhenologicalClasses
        {
            get
            {
                var vpcss = _Repository.VegetativePhenologicalClasses;
                return vpcss;
            }
        }

        public IEnumerable<VegetativeSpecies> VegetativeSpecies
        {
            get
            {
                var vss = _Repository.VegetativeSpecies;
                return vss;
            }
        }
    }
}
