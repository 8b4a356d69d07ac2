/*
 * Measures how much total tree heights drift between the previous and the current site visit
 * across a whole tree collection. Each current-visit tree with a height is paired by TreeId with
 * the first previous-visit tree. The summed absolute differences are divided by the summed current
 * heights. A ratio of 3% or more fails with a 9.9 score.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{

    public class QaLengthAcrossVisit : InstanceRule
    {
        private readonly IGlobal _global;

        public QaLengthAcrossVisit(IGlobal global) { _global = global; }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            var FormAvg = 0.0;
            var LengthVariation = 0.0;

            var TreeCollection = (Utility.Tracking.IIdSelfTrackingCollection<TreeDetailVm>)instance;
            var Freeze = TreeCollection.Where(a => a.SiteVisitId == _global.SiteVisitId && a.TotalHeight != null);
            var Check = TreeCollection.Where(a => a.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));

            // Example: current heights 10 and 20 against previous 10.5 and 19.8 give 0.7 / 30,
            // about 0.023, which passes.
            foreach (var qaTree in Freeze)
            {
                var otherTree = Check.FirstOrDefault(p => p.TreeId == qaTree.TreeId);
                if (null != otherTree && null != otherTree.TotalHeight && null != qaTree.TotalHeight)
                {
                    LengthVariation = LengthVariation + System.Math.Abs(qaTree.TotalHeight.Value - otherTree.TotalHeight.Value);
                    FormAvg = FormAvg + qaTree.TotalHeight.Value;
                }

            }
            // With no matched pair this is 0/0, a NaN, and double.CompareTo ranks NaN below every
            // number, so the rule passes.
            var errors = (LengthVariation / FormAvg).CompareTo(0.03) < 0
                ? null
                : $"9.9 sum of absolute length variation is greater than 3%";

            return new RuleResult
            {
                Message = errors,
                QualityAssuranceScore = (errors == null ? default(float?) : 9.9f)
            };
        }
    }
}
