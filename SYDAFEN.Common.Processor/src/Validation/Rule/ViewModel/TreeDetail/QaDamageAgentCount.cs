/*
 * Compares how many damage agents a tree carries in the current site visit with the count recorded
 * for the same tree in the previous visit. A 0.5 quality-assurance score is given when the
 * previous record has no damage list or the two counts differ by two or more.
 */
using System;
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
    public class QaDamageAgentCount : ListRule
    {
        private readonly IGlobal _global;

        public QaDamageAgentCount(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable,
            ISelfTracking instance)
        {
            string message = null;

            var treeDetail = (TreeDetailVm) instance;
            // Current trees with a null or empty damage list are not checked at all.
            if (treeDetail.SiteVisitId == _global.SiteVisitId)
                if (treeDetail.TreeDamages != null && treeDetail.TreeDamages.Count > 0)
                {
                    // When several previous-visit records share the tree id, the last one in the
                    // list is used.
                    var treeDetailVm = enumerable.Cast<TreeDetailVm>().LastOrDefault(t =>
                        t.TreeId == treeDetail.TreeId &&
                        t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                    if (null != treeDetailVm)
                    {
                        if (treeDetailVm.TreeDamages == null)
                            message = "0.5 Damage Agent(s) are missing";
                        else if (Math.Abs(treeDetail.TreeDamages.Count - treeDetailVm.TreeDamages.Count) < 2)
                            message = null;
                        else
                            message = "0.5 Damage Agent count is out of spec";
                    }
                }

            return new RuleResult
            {
                Message = message,
                QualityAssuranceScore = message == null ? null : (float?) .5f
            };
        }
    }
}
