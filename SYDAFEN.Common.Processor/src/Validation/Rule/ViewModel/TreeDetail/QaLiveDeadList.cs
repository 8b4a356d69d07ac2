/*
 * Counts live/dead disagreements between the current and previous site visits over a whole tree
 * collection. Each current-visit tree with a non-blank stance is paired by TreeId with the first
 * previous-visit tree. A pair counts as one mismatch when the previous stance is empty or its
 * first character differs. One mismatch is tolerated; two or more fail with a 9.9 score.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{

    public class QaLiveDeadList : InstanceRule
    {
        private readonly IGlobal _global;

        public QaLiveDeadList(IGlobal global) { _global = global; }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            // Running mismatch count; current trees with no previous record add nothing to it.
            var seed = 0;

            var TreeCollection = (Utility.Tracking.IIdSelfTrackingCollection<TreeDetailVm>)instance;
            var Freeze = TreeCollection.Where(a => a.SiteVisitId == _global.SiteVisitId && !string.IsNullOrEmpty(a.TreeExtantStance) && !string.IsNullOrEmpty(a.TreeExtantStance.Trim()));
            var Check = TreeCollection.Where(a => a.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));

            foreach (var qatree in Freeze)
            {
                var tree = Check.FirstOrDefault(p => p.TreeId == qatree.TreeId);
                if (null != tree && null != qatree.TreeExtantStance)
                {
                    // A missing previous stance counts as a mismatch rather than being skipped.
                    if (string.IsNullOrEmpty(tree.TreeExtantStance))
                    { seed = seed + 1; }
                    else
                    {
                        // Only the first character is compared. An empty frozen stance is counted
                        // above, so Substring never sees it.
                        if (qatree.TreeExtantStance.Substring(0,1) != tree.TreeExtantStance.Substring(0, 1))
                            seed = seed + 1;
                    }
                }
               
            }
            // Example: "L" against "Live" agree on the first character, while "L" against "D" adds
            // one; two such pairs reach 2 and fail.
            var errors = seed < 2 ? null : "9.9 Live Dead mismatch exceeds allowable limit of 1 per site visit";

            return new RuleResult
            {
                Message = errors,
                QualityAssuranceScore = (errors == null ? default(float?) : 9.9f)
            };
        }
    }
}
