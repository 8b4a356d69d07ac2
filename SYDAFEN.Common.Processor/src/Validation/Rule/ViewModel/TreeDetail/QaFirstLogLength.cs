/*
 * Checks a tree's first log length in the current site visit against the previous visit's length
 * for the same tree. The previous value must lie strictly between 70% and 130% of the current one.
 * A missing or out-of-range previous length gives a 0.5 quality-assurance score.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Data;

// Quality Assurance
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaFirstLogLength : ListRule
    {
        private readonly IGlobal _global;

        public QaFirstLogLength(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable,
            ISelfTracking instance)
        {
            string message = null;

            var treeDetail = (TreeDetailVm) instance;
            // Rows from other visits, or without a current length, pass unchecked.
            if (treeDetail.SiteVisitId == _global.SiteVisitId)
                if (treeDetail.LogAssessmentLength0 !=null)
                {
                    var treeDetailVm = enumerable.Cast<TreeDetailVm>().LastOrDefault(t =>
                        t.TreeId == treeDetail.TreeId &&
                        t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                    if (null != treeDetailVm)
                        if (treeDetailVm.LogAssessmentLength0 == null)
                        {
                            message = "0.5 First Log Length is missing";
                        }
                        else
                        {
                            var dLen = System.Convert.ToDouble(treeDetail.LogAssessmentLength0);
                            // The ratio is previous over current, so the current length is the
                            // base.
                            var res = System.Convert.ToDouble(treeDetailVm.LogAssessmentLength0)/dLen;
                               
                            // Example: current 10 and previous 12 gives 1.2 and passes. Previous
                            // 13 gives exactly 1.3, and previous 7 gives exactly 0.7, and the
                            // strict bounds reject both.
                            message = res > 0.70 && res < 1.30f ? null : "0.5 First Log Length out of spec";
                        }
                }

            return new RuleResult
            {
                Message = message,
                QualityAssuranceScore = message == null ? null : (float?) .5
            };
        }
    }
}
