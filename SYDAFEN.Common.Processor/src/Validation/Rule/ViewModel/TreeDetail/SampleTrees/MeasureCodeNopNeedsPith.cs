/*
 * Requires missed years to pith for measure code NOP and fails unless the IsGtZero extension
 * reports a value above zero; every other code passes, whether or not the tree is a site tree.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    public class MeasureCodeNopNeedsPith : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            return treeDetail.AgeMeasure == "NOP" &&
                !treeDetail.AgeCoreMissedYears.IsGtZero() ? "NOP Measure code requires Missed Years to Pith."
                : null;
        }
    }
}
