/*
 * Compares the number of loss indicators on one current-visit tree with the count on the same
 * tree's previous-visit record, found by TreeId in the passed list. Only trees with at least one
 * indicator are checked. A null previous list is reported as missing; otherwise the counts may
 * differ by at most one. Either failure scores 0.5.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaLossIndicatorCount : ListRule
    {
        private readonly IGlobal _global;

        public QaLossIndicatorCount(IGlobal global) { _global = global; }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData data, System.Collections.Generic.IEnumerable<Utility.Tracking.ISelfTracking> enumerable, Utility.Tracking.ISelfTracking instance)
        {
            string errors = null;

            var treeDetail = (TreeDetailVm)instance;
            if (treeDetail.SiteVisitId == _global.SiteVisitId && treeDetail.TreeLossIndicators != null && treeDetail.TreeLossIndicators.Count > 0)
            {
                // LastOrDefault takes the last previous-visit record when the list holds more than
                // one for this tree.
                var freeze = enumerable.Cast<TreeDetailVm>().LastOrDefault(t => (t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous)));

                if (null != freeze)
                {
                    // Example: 3 current indicators against 2 previous pass and against 1 fail; an
                    // empty previous list counts as zero, not as missing.
                    errors = freeze.TreeLossIndicators == null
                        ? "0.5 Loss Indicator(s) are missing"
                        : System.Math.Abs(treeDetail.TreeLossIndicators.Count - freeze.TreeLossIndicators.Count) < 2
                            ? null
                            : $"0.5 Loss Indicator count is out of spec";
                }
            }

            return new RuleResult
            {
                Message = errors,
                QualityAssuranceScore = (errors == null ? default(float?) : 0.5f)
            };
        }
    }
}
