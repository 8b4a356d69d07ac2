/*
 * Checks a collection of tree damage records so that each damage agent severity rating appears at
 * most once. Ratings whose damage agent is one of five lookup codes are exempt. The result has one
 * message-free entry per record, plus one entry carrying a message for each repeat after the first
 * occurrence.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class TreeDamageListSeverityRatingUnique : InstanceRule
    {
        private readonly ILookupCache _lookUpCache;

        public TreeDamageListSeverityRatingUnique(ILookupCache lookUpCache)
        {
            _lookUpCache = lookUpCache;
        }

        public override RuleResult Validate(ValidationData data, ISelfTracking instance)
        {
            var list = (IIdSelfTrackingCollection<TreeDamage>) instance;

            // An empty collection produces no result at all.
            if (!list.Any())
            {
                return null;
            }

            var ruleResults = new List<RuleResult>();

            // A single record cannot repeat, so it only gets its own message-free entry.
            if (list.Count() == 1)
            {
                ruleResults.Add(new RuleResult
                {
                    Instance = list.First()
                });

                return ruleResults;
            }

            // This keeps the distinct non-null rating ids and removes the ids of ratings for DSA,
            // DSC, DSG, DSS and DFE, which may repeat freely. For example, ids A, A, B and null,
            // where B belongs to DSC, leave only A to check.
            var severityRatingIds =
                list.Select(td => td.DamageAgentSeverityRatingId).Distinct().Where(td => td.HasValue).Cast<System.Guid>()
                    .Except(_lookUpCache.DamageAgentSeverityRatings.Where(da => da.DamageAgent == "DSA"
                                                                                || da.DamageAgent == "DSC"
                                                                                || da.DamageAgent == "DSG"
                                                                                || da.DamageAgent == "DSS"
                                                                                || da.DamageAgent == "DFE")
                        .Select(da => da.Id));

            // Every record gets a message-free entry first, so each record appears in the result
            // even when it passes.
            list.ForEach(da =>
            {
                ruleResults.Add(new RuleResult {Instance = da});
            });

            severityRatingIds.ForEach(severityRatingId =>
            {
                // For three records with rating A, the second and third each get a repeat message,
                // and the first is accepted.
                list.Where(td => td.DamageAgentSeverityRatingId == severityRatingId)
                    .Skip(1) // skip first one, it is OK
                    .ForEach(
                        damageAgent =>
                        {
                            ruleResults.Add(new RuleResult
                            {
                                Message = $"The damage agent ({damageAgent.DamageAgent}) cannot be repeated.",
                                Instance = damageAgent
                            });
                        });
            });

            return ruleResults;
        }
    }
}
