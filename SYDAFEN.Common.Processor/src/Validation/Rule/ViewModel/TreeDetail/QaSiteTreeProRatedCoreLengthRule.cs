/*
 * Compares a site tree's pro-rated core length in the current visit with the value recorded for
 * the same tree in the previous visit, found in the global tree details. It reports either a
 * difference greater than one unit or a missing previous length, and scores either case at 0.5.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaSiteTreeProRatedCoreLengthRule : InstanceRule
    {
        private readonly IGlobal _global;

        public QaSiteTreeProRatedCoreLengthRule(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string message = null;
            var treeDetail = (TreeDetailVm)instance;
            // Current-visit rows with no pro-rated length are skipped, as are rows without any of
            // the site tree flags.
            if (treeDetail.SiteVisitId == _global.SiteVisitId && null != treeDetail.ProratedLength)
            {
                if (treeDetail.IsALeadingSpeciesTree || treeDetail.IsASecondSpeciesTree || treeDetail.IsATopHeightTree || treeDetail.IsAExtraTree || treeDetail.IsAOtherTree)
                {
                    var firstTreeDetail = _global.TreeDetails.FirstOrDefault(t => t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                    // When the tree has no previous-visit row, nothing is reported.
                    if (null != firstTreeDetail)
                    {
                        if (null != firstTreeDetail.ProratedLength)
                        {
                            // The tolerance is absolute, not relative: 12.4 against 13.6 differs
                            // by 1.2 and is flagged, while a difference of exactly 1 passes.
                            if (Math.Abs((float)firstTreeDetail.ProratedLength - (float)treeDetail.ProratedLength) > 1)
                            {
                                message = "0.5 Pro-rated core length out of spec";
                            }
                        }
                        else
                        {
                            // The previous row exists but has no length, which is reported under
                            // the same 0.5 score.
                            message = "0.5 missing Pro-rated core length";
                        }
                    }
                }
            }
            return new RuleResult { Message = message, QualityAssuranceScore = (!string.IsNullOrEmpty(message) ? 0.5f : (float?)null) };
        }
    }
}
