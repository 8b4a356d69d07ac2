/*
 * Compares a flagged sample tree's prorated ring count in the current visit with the count held
 * for the same TreeId in the previous-sequence visit, found through _global.TreeDetails. Counts
 * above 100 allow a ±3% difference, and counts of 100 or less allow ±3 rings. An out-of-band or
 * missing previous count produces a message, and the result carries a 0.5 score only when a
 * message is set.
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
    public class QaSiteTreeOfficeCountedAgeRule : InstanceRule
    {
        private readonly IGlobal _global;

        public QaSiteTreeOfficeCountedAgeRule(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string message = null;
            // The cast throws if the instance is not a TreeDetailVm.
            var treeDetail = (TreeDetailVm)instance;
            // Only current-visit sample trees with a ring count are checked, and only when a
            // first-sequence row with the same TreeId exists.
            if (treeDetail.SiteVisitId == _global.SiteVisitId && null != treeDetail.ProratedRingCount)
            {
                // Trees with none of these five flags get a null message.
                if (treeDetail.IsALeadingSpeciesTree || treeDetail.IsASecondSpeciesTree || treeDetail.IsATopHeightTree || treeDetail.IsAExtraTree || treeDetail.IsAOtherTree)
                {
                    // If several previous-sequence rows share the TreeId, the first one is used.
                    var firstTreeDetail = _global.TreeDetails.FirstOrDefault(t => t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                    if (null != firstTreeDetail)
                    {
                        // A null first-visit ring count is scored as missing instead of being
                        // skipped.
                        if (null != firstTreeDetail.ProratedRingCount)
                        {
                            // Above 100 rings the band is ±3%: 200 accepts 194 to 206.
                            if (treeDetail.ProratedRingCount > 100)
                            {
                                // Bounds are inclusive, so with 200 exactly 194 or 206 passes,
                                // while 193 fails.
                                if (firstTreeDetail.ProratedRingCount < treeDetail.ProratedRingCount * 0.97
                                    || firstTreeDetail.ProratedRingCount > treeDetail.ProratedRingCount * 1.03)
                                {
                                    message = "0.5 Office Age out of spec";
                                }
                            }
                            else if (firstTreeDetail.ProratedRingCount < treeDetail.ProratedRingCount - 3
                                || firstTreeDetail.ProratedRingCount > treeDetail.ProratedRingCount + 3)
                            {
                                // At exactly 100 this absolute band applies, so 100 accepts 97 to
                                // 103, and 50 accepts 47 to 53.
                                message = "0.5 Office Age out of spec";
                            }
                        }
                        else
                        {
                            // This is reached only when a previous-sequence row exists; with no
                            // such row the tree passes.
                            message = "0.5 missing Office Age";
                        }
                    }
                }
            }
            // Every message in this rule, out of spec or missing, scores 0.5.
            return new RuleResult { Message = message, QualityAssuranceScore = (!string.IsNullOrEmpty(message) ? 0.5f : (float?)null) };
        }
    }
}
