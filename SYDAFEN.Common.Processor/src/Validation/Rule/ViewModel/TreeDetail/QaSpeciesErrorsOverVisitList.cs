/*
 * Counts trees whose species changed between the previous site visit and the current one, and
 * flags the collection with a score of 9.9 when more than one tree differs. The instance is the
 * whole tree-detail collection, split by the visit ids held in the injected global state. Each
 * current tree with a species is matched to a previous row by TreeId.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaSpeciesErrorsOverVisitList : InstanceRule
    {
        private readonly IGlobal _global;

        public QaSpeciesErrorsOverVisitList(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var collection = (IIdSelfTrackingCollection<TreeDetailVm>)instance;
            // Current rows with an empty or whitespace-only species are left out and never
            // counted.
            var firstVisitTreeDetails = collection.Where(a => a.SiteVisitId == _global.SiteVisitId
                && !string.IsNullOrEmpty(a.Species) && !string.IsNullOrEmpty(a.Species.Trim())).ToList();
            var priorVisitTreeDetails = collection.Where(a => a.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous)).ToList();

            var count = 0;
            firstVisitTreeDetails.ForEach((td) =>
            {
                if (!string.IsNullOrEmpty(td.Species))
                {
                    // If several previous rows share the TreeId, the last one is used; a tree with
                    // no previous row is not counted.
                    var priorTreeDetail = priorVisitTreeDetails.LastOrDefault(prior => prior.TreeId == td.TreeId);
                    // An empty previous species counts as a mismatch. Otherwise the comparison
                    // skips the first character, so "XAB" and "YAB" count as the same species.
                    if (null != priorTreeDetail
                        && (string.IsNullOrEmpty(priorTreeDetail.Species)
                            || td.Species.Substring(1) != priorTreeDetail.Species.Substring(1)))
                    {
                        count++;
                    }
                }
            });
            // One mismatch is tolerated, and two or more produce the message.
            var message = count > 1 ? "9.9 Tree Species mismatch exceeds allowable limit of 1." : null;
            return new RuleResult { Message = message, QualityAssuranceScore = (!string.IsNullOrEmpty(message) ? 9.9f : (float?)null)};
        }
    }
}
