/*
 * Checks a flagged sample tree's total height in the current visit against the height recorded for
 * the same TreeId in the previous-sequence visit, looking that row up in _global.TreeDetails.
 * Heights above 4 use a ±3% band and smaller ones an absolute ±0.2 band. A height outside the band
 * yields a message scored 2.0, and anything else yields a result with a null message and a null
 * score.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaSiteTreeLengthListRule : ListRule
    {
        private readonly IGlobal _global;

        public QaSiteTreeLengthListRule(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;
            var treeDetail = (TreeDetailVm)instance;
            // Only trees with a current total height are compared; the first-sequence row is
            // looked up by TreeId.
            if (treeDetail.SiteVisitId == _global.SiteVisitId && null != treeDetail.TotalHeight)
            {
                // Trees carrying none of these five sample-tree flags fall through and pass.
                if (treeDetail.IsALeadingSpeciesTree || treeDetail.IsASecondSpeciesTree || treeDetail.IsATopHeightTree || treeDetail.IsAExtraTree || treeDetail.IsAOtherTree)
                {
                    // The first matching row wins, and GetSiteVisitId is evaluated inside the
                    // predicate for each row tested.
                    var firstTreeDetail = _global.TreeDetails.FirstOrDefault(t => t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                    if (null != firstTreeDetail)
                    {
                        // Above 4 the tolerance is relative, ±3% of the current height: 10.0
                        // accepts 9.7 to 10.3.
                        if (treeDetail.TotalHeight > 4)
                        {
                            // A null first-sequence TotalHeight makes both lifted comparisons
                            // false, so the tree passes.
                            if (firstTreeDetail.TotalHeight < treeDetail.TotalHeight * 0.97
                                || firstTreeDetail.TotalHeight > treeDetail.TotalHeight * 1.03)
                            {
                                message = "2.0 Length mismatch on sample tree";
                            }
                        }
                        else if (firstTreeDetail.TotalHeight < (treeDetail.TotalHeight - 0.2) || firstTreeDetail.TotalHeight > (treeDetail.TotalHeight + 0.2))
                        {
                            // At 4 or below the band is ±0.2 with bounds included, so 3.0 accepts
                            // 2.8 to 3.2. This message lacks the "on sample tree" wording of the
                            // relative branch.
                            message = "2.0 Length mismatch";
                        }
                    }
                }
            }
            // Both length messages carry the same 2.0 score.
            return new RuleResult { Message = message, QualityAssuranceScore = (!string.IsNullOrEmpty(message) ? 2.0f : (float?)null) };
        }
    }
}
