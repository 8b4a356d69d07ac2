/*
 * An age measure of "NOP" needs AgeCoreMissedYears to pass the IsGtZero extension; otherwise the
 * message is returned. Any other measure code returns null.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class MeasureCodeNopNeedsPith : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = (TreeDetailVm)instance;
            var message = vm.AgeMeasure == "NOP" && !vm.AgeCoreMissedYears.IsGtZero() ?
                "NOP Measure code requires Missed Years to Pith." : null;
            return message;
        }
    }
}
