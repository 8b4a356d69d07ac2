/*
 * A cache of lookup data: code lists keyed by a code name, basal area factor values including a
 * ground call set, biogeoclimatic and land cover entries, damage agent severity ratings and
 * dimension limits. LoadLargeLookups is a separate call from whatever ICache provides.
 */
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Lookup;
using System.Collections.Generic;

namespace SYDAFEN.Common.Domain.LookUp
{
    public interface ILookupCache : ICache
    {
        IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues { get; }

        IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall { get; }

        IEnumerable<BioGeoClimatic> BioGeoClimatics { get; }
        IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings { get; }

        IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatingsAll { get; }
        IEnumerable<DimensionLimits> DimensionLimits { get; }

        IEnumerable<LandCoverClassification> LandCoverClassifications { get; }

        IList<Code> Codes(string codeName);

        /// <summary>
        /// The answer depends on both the damage agent and the site purpose, so one agent can allow
        /// different values under different purposes.
        /// </summary>
        IEnumerable<string> DamageAgentAllowedValues(string damageAgent, SitePurpose sitePurpose);

        string DamageAgentAllowedValuesDescription(string damageAgent, SitePurpose sitePurpose);
        DimensionLimits DimensionLimitForSpp(string spp);
        IEnumerable<SeverityRatingAllowedValue> DamageAgentSeverityRatingAllowedValues(string damageAgent, SitePurpose sitePurpose);
        string Description(string codeName, string value);

        IEnumerable<string> Descriptions(string codeName);

        void LoadLargeLookups();

        /// <summary>
        /// The Nullable variants sit beside Codes, Descriptions and Values and take the same code
        /// name.
        /// </summary>
        IList<Code> NullableCodes(string codeName);
        IEnumerable<string> NullableDescriptions(string codeName);

        IEnumerable<string> NullableValues(string codeName);

        IEnumerable<string> Values(string codeName);
    }
}
