/*
 * Compares a site tree's diameter in the current visit with the same tree's diameter from the
 * previous visit. The previous diameter is looked up by TreeId in the global tree details. A
 * difference of more than 3 percent is flagged with a quality assurance score of 1.0.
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
    public class QaSiteTreeDiameterListRule : ListRule
    {
        private readonly IGlobal _global;

        public QaSiteTreeDiameterListRule(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;
            var treeDetail = (TreeDetailVm)instance;
            // Only current-visit rows with a recorded total height are checked, and only when they
            // carry at least one of the five site tree flags.
            if (treeDetail.SiteVisitId == _global.SiteVisitId && null != treeDetail.TotalHeight)
            {
                if (treeDetail.IsALeadingSpeciesTree || treeDetail.IsASecondSpeciesTree || treeDetail.IsATopHeightTree || treeDetail.IsAExtraTree || treeDetail.IsAOtherTree)
                {
                    // The lookup uses the global tree detail list rather than the enumerable
                    // argument, and when no previous row is found no message is set.
                    var firstTreeDetail = _global.TreeDetails.FirstOrDefault(t => t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                    // Bounds are taken relative to the current diameter: at 20 the previous
                    // diameter must fall within 19.4 to 20.6.
                    if (null != firstTreeDetail
                            && (firstTreeDetail.Diameter < treeDetail.Diameter * 0.97 || firstTreeDetail.Diameter > treeDetail.Diameter * 1.03))
                    {
                        message = "1.0 SiteTree diameter out of spec";
                    }
                }
            }
            return new RuleResult { Message = message, QualityAssuranceScore = (!string.IsNullOrEmpty(message) ? 1.0f : (float?)null) };
        }
    }
}
