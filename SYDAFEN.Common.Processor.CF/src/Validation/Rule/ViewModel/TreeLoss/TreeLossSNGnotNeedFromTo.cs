/*
 * A loss indicator coded "SNG" must have neither LocationFrom nor LocationTo; either one set
 * yields the message. Any other code returns null without looking at the locations.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossSNGnotNeedFromTo : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = (TreeLossIndicatorVm)instance;
            // LocationFrom and LocationTo are read in this condition.
            var message = vm.Code == "SNG" && (vm.LocationFrom != null || vm.LocationTo != null) ?
                "Loss Indicator SNG cannot have From and To." : null;
            return message;
        }
    }
}
