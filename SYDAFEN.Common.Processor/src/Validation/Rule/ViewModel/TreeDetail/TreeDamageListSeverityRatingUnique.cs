/*
 * Checks a tree's damage list for severity ratings used more than once and returns one result per
 * damage. An empty list gives null, and a single damage gives one result with no message. Ratings
 * in the lookup cache whose damage agent is DSA, DSC, DSG, DSS or DFE may repeat.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Data.Lookup.Manual;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class TreeDamageListSeverityRatingUnique : InstanceRule
    {
        /// <summary>
        /// Supplies the severity ratings whose ids are exempt from the uniqueness check.
        /// </summary>
        private readonly ILookupCache _lookUpCache;

        public TreeDamageListSeverityRatingUnique(ILookupCache lookUpCache)
        {
            _lookUpCache = lookUpCache;
        }

        public override RuleResult Validate(ValidationData data, ISelfTracking instance)
        {
            var treeDamages = (IIdSelfTrackingCollection<TreeDamage>)instance;

            if (!treeDamages.Any())
            {
                return null;
            }

            var ruleResults = new List<RuleResult>();

            if (treeDamages.Count() == 1)
            {
                ruleResults.Add(new RuleResult()
                {
                    Instance = treeDamages.First()
                });
                return ruleResults;
            }

            // Distinct non-null rating ids in use, with the exempt ids removed; the Cast turns the
            // nullable ids into Guid.
            var listSeverityRatingIds = (from td in treeDamages.Select(td => td.DamageAgentSeverityRatingId).Distinct() where td != null select td)
                .Cast<Guid>()
                .Except((from da in _lookUpCache.DamageAgentSeverityRatings
                         where da.DamageAgent == "DSA" || da.DamageAgent == "DSC" || da.DamageAgent == "DSG" || da.DamageAgent == "DSS" || da.DamageAgent == "DFE"
                         select da.Id));

            // Every damage first gets a result without a message.
            treeDamages.ForEach(da => ruleResults.Add(new RuleResult()
            {
                Instance = da
            }));

            // For each remaining id, damages after the first one that shares it get a message:
            // three damages on one rating give three plain results plus two messages.
            listSeverityRatingIds.ForEach(severityRatingId =>
                          treeDamages.Where(td => td.DamageAgentSeverityRatingId == severityRatingId)
                              .Skip(1).ForEach(damageAgent =>
            {
                ruleResults.Add(new RuleResult()
                {
                    Message = $"The damage agent ({damageAgent.DamageAgent}) cannot be repeated.",
                    Instance = damageAgent
                });
            }));

            return ruleResults;
        }
    }
}
