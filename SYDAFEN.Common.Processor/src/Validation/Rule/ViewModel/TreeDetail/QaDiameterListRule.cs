/*
 * Checks a tree's current-visit diameter against the same tree's diameter from the previous visit.
 * A 1.0 quality-assurance score is given when the previous value falls outside a tolerance band
 * around the current one.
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
    public class QaDiameterListRule : ListRule
    {
        private readonly IGlobal _global;

        public QaDiameterListRule(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable,
            ISelfTracking instance)
        {
            var message = (string) null;

            var treeDetail = (TreeDetailVm) instance;
            if (treeDetail.SiteVisitId == _global.SiteVisitId && treeDetail.Diameter != null)
            {
                // The previous record is the last one in the list with the same tree id and the
                // previous visit's id.
                var treeDetailVm = enumerable.Cast<TreeDetailVm>().LastOrDefault(t =>
                    t.TreeId == treeDetail.TreeId && t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                if (null != treeDetailVm)
                    if (treeDetail.Diameter > 10
                        ? treeDetailVm.Diameter < treeDetail.Diameter * 0.97 ||
                          treeDetailVm.Diameter > treeDetail.Diameter * 1.03
                        : treeDetailVm.Diameter < treeDetail.Diameter - 0.3 ||
                          treeDetailVm.Diameter > treeDetail.Diameter + 0.3)
                        message = "1.0 Diameter mismatch";
            }

            return new RuleResult
            {
                Message = message,
                QualityAssuranceScore = message == null ? null : (float?) 1.0
            };
        }
    }
}
