/*
 * Compares one current-visit tree's total height with the same tree's height from the previous
 * visit. The previous record is looked up by TreeId in the global TreeDetails, not in the passed
 * list. Trees over 4 use a 5% band and others a fixed 0.2 band; a value outside the band fails
 * with a 2.0 score. Trees from other visits, trees with no height and trees with no previous
 * record pass.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    //Use for tops can be +/- 0.2
    //Breakout user compare total tree heights if greater than 4 and +/- 5% then fail
    public class QaLengthListRule : ListRule
    {
        private readonly IGlobal _global;

        public QaLengthListRule(IGlobal global) { _global = global; }

        public override RuleResult Validate(ValidationData data, System.Collections.Generic.IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string errors = null;
            var treeDetail = (TreeDetailVm)instance;
            if (treeDetail.SiteVisitId == _global.SiteVisitId)
            {
                if (treeDetail.TotalHeight != null)
                {
                    //get Freezetree detail Height
                    TreeDetailVm freeze = System.Linq.Enumerable.FirstOrDefault(_global.TreeDetails, (TreeDetailVm t) => (t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SYDAFEN.Common.Domain.Enum.SiteVisitSequence.Previous)));

                    // If the previous height is null, every lifted comparison below is false, so
                    // no mismatch is reported.
                    if (null != freeze)
                    {
                        //Check if total height is greater than 4
                        if (treeDetail.TotalHeight > 4)
                        {
                            // Example: a current height of 10 allows 9.5 to 10.5, so a previous
                            // 9.4 fails while the bounds themselves pass.
                            if (freeze.TotalHeight < (treeDetail.TotalHeight * .95) || freeze.TotalHeight > (treeDetail.TotalHeight * 1.05))
                            {
                                errors = $"2.0 Length mismatch";
                            }
                        }
                        else if (freeze.TotalHeight < (treeDetail.TotalHeight - .2 ) || freeze.TotalHeight > (treeDetail.TotalHeight + .2))
                        {
                            errors = $"2.0 Length mismatch";
                        }

                    }
                }
            }

            return new RuleResult
            {
                Message = errors,
                QualityAssuranceScore = (errors == null ? default(float?) : 2f)
            };
        }
    }
}
