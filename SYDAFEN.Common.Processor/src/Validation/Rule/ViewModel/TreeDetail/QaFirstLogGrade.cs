/*
 * Compares the first log grade recorded in the current site visit with the previous visit's grade
 * for the same tree. It measures how far apart the two grades sit in the "LogGrade" lookup list. A
 * missing previous grade, or a gap of two or more positions, gives a 0.5 quality-assurance score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

// Quality Assurance
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaFirstLogGrade : ListRule
    {
        private readonly ILookupCache _cache;
        private readonly IGlobal _global;

        public QaFirstLogGrade(IGlobal global, ILookupCache cache)
        {
            _global = global;
            _cache = cache;
        }

        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable,
            ISelfTracking instance)
        {
            var message = (string) null;

            var treeDetail = (TreeDetailVm) instance;
            if (treeDetail.SiteVisitId == _global.SiteVisitId && !string.IsNullOrEmpty(treeDetail.LogAssessmentGrade0))
            {
                var treeDetailVm = enumerable.Cast<TreeDetailVm>().LastOrDefault(t =>
                    t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));

                if (null != treeDetailVm)
                {
                    if (string.IsNullOrEmpty(treeDetailVm.LogAssessmentGrade0))
                        message = "0.5 First LogGrade is missing";
                    else
                    {
                        // Grades are ranked by their position in the lookup values in the order
                        // the cache returns them. A grade that is absent from the list gets index
                        // -1.
                        var list = _cache.Values("LogGrade").ToList();
                        var prev = list.IndexOf(treeDetail.LogAssessmentGrade0);
                        var prevOrigin = list.IndexOf(treeDetailVm.LogAssessmentGrade0);
                        // Example: positions 2 and 3 pass, while positions 1 and 3 fail.
                        message = Math.Abs(prev - prevOrigin) < 2 ? null : "0.5 First Log Grade out of spec";
                    }
                }
            }

            // Properties points the result at the first log grade field and is set whether or not
            // the check fails.
            return new RuleResult
            {
                Message = message,
                QualityAssuranceScore = message == null ? null : (float?) 0.5,
                Properties = new[] {nameof(TreeDetailVm.LogAssessmentGrade0)}
            };
        }
    }
}
