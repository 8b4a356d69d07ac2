/*
 * Compares the crown class recorded for a tree in the current site visit with the one recorded for
 * the same tree in the previous visit, which is found in the list being validated. Any difference
 * gives a 0.5 quality-assurance score.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

// Quality Assurance
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaCrownClassListRule : ListRule
    {
        private readonly IGlobal _global;

        public QaCrownClassListRule(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable,
            ISelfTracking instance)
        {
            var message = (string) null;
            var treeDetail = (TreeDetailVm)instance;
            // Only current-visit rows that have a crown class are checked. Rows from other visits,
            // or with an empty class, pass.
            if (treeDetail.SiteVisitId == _global.SiteVisitId && !string.IsNullOrEmpty(treeDetail.CrownClass))
            {
                var treeDetailVm = enumerable.Cast<TreeDetailVm>().LastOrDefault(t =>
                    t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                // With no previous record for the tree there is nothing to compare. The string
                // match is case-sensitive, so a null previous class also fails.
                if (null != treeDetailVm)
                    message = treeDetail.CrownClass.Equals(treeDetailVm.CrownClass)
                        ? null
                        : "0.5 Crown Class incorrectly identified";
            }

            return new RuleResult {Message = message, QualityAssuranceScore = message == null ? null : (float?) .5f};
        }
    }
}
