/*
 * Checks that the second log length on one current-visit tree is close to the previous visit's
 * length for the same TreeId. The previous record is the last match in the passed list. Only trees
 * with a current length are checked. An absent previous length is reported as missing, and a ratio
 * outside the open range 0.7 to 1.3 fails; either case scores 0.5.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaSecondLogLength : ListRule
    {
        private readonly IGlobal _global;

        public QaSecondLogLength(IGlobal global) { _global = global; }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData data, System.Collections.Generic.IEnumerable<Utility.Tracking.ISelfTracking> enumerable, Utility.Tracking.ISelfTracking instance)
        {
            string errors = null;

            var treeDetail = (TreeDetailVm)instance;
            if (treeDetail.SiteVisitId == _global.SiteVisitId && treeDetail.LogAssessmentLength1 != null)
            {
                var freeze = enumerable.Cast<TreeDetailVm>().LastOrDefault(t => (t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous)));

                if (null != freeze)
                {
                    if (freeze.LogAssessmentLength1 == null)
                    {
                        errors = $"0.5 Second Log Length is missing";
                    }
                    else
                    {
                        var current = System.Convert.ToDouble(treeDetail.LogAssessmentLength1);
                        // The ratio is previous over current; a current length of zero gives an
                        // infinite or NaN ratio, which fails both bounds.
                        var variation = System.Convert.ToDouble(freeze.LogAssessmentLength1) / current;

                        // Example: current 10 with previous 12 gives 1.2 and passes; previous 7
                        // gives exactly 0.7, which fails because both bounds are exclusive.
                        errors = variation > 0.7 && variation < 1.3f ? null : $"0.5 Second Log Length out of spec";
                    }
                }
            }

            return new RuleResult
            {
                Message = errors,
                QualityAssuranceScore = (string.IsNullOrEmpty(errors) ? default(float?) : 0.5f)
            };
        }
    }
}
