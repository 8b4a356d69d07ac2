/*
 * Compares the second log grade of one current-visit tree with the previous visit's grade for the
 * same TreeId. The gap is measured as the distance between the two grades' positions in the cached
 * "LogGrade" lookup list. Only trees with a non-empty current grade are checked. An empty previous
 * grade is reported as missing and a gap of two or more positions fails; both score 0.5.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaSecondLogGrade : ListRule
    {
        private readonly ILookupCache _cache;
        private readonly IGlobal _global;

        public QaSecondLogGrade(IGlobal global, ILookupCache cache)
        {
            _global = global;
            _cache = cache;
        }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData data, System.Collections.Generic.IEnumerable<Utility.Tracking.ISelfTracking> enumerable, Utility.Tracking.ISelfTracking instance)
        {
            string errors = null;

            var treeDetail = (TreeDetailVm)instance;
            if (treeDetail.SiteVisitId == _global.SiteVisitId && !string.IsNullOrEmpty(treeDetail.LogAssessmentGrade1))
            {
                var freeze = enumerable.Cast<TreeDetailVm>().LastOrDefault(t => (t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous)));

                if (null != freeze)
                {
                    if (string.IsNullOrEmpty(freeze.LogAssessmentGrade1))
                    {
                        errors = $"0.5 Second LogGrade is missing";
                    }
                    else
                    {
                        // The order of the lookup values defines the scale, so reordering the
                        // cache changes which grades count as adjacent.
                        var primaryGrades = _cache.Values("LogGrade").ToList();
                        // IndexOf returns -1 for a grade not in the list; if both grades are
                        // absent the gap is 0 and the check passes.
                        var siteValue = primaryGrades.IndexOf(treeDetail.LogAssessmentGrade1);
                        var freezeValue = primaryGrades.IndexOf(freeze.LogAssessmentGrade1);

                        // Example: grades at positions 1 and 2 pass, while grades at positions 1
                        // and 3 fail.
                        errors = System.Math.Abs(siteValue - freezeValue) < 2 ? null : $"0.5 Second Log Grade out of spec";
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
