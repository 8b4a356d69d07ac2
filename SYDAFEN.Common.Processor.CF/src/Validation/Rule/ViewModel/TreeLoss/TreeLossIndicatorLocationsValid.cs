/*
 * Requires a tree loss indicator's LocationFrom to be strictly less than LocationTo.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossIndicatorLocationsValid : InstanceRule
    {
        #region Public Methods and Operators

        public override RuleResult Validate(
          ValidationData validation, ISelfTracking instance)
        {
            var vm = (TreeLossIndicatorVm) instance;

            // The check applies only when both locations are set; e.g. From 5, To 5 fails, From 4,
            // To 5 passes, and a null on either side passes.
            string message = vm.LocationFrom != null && vm.LocationTo != null && vm.LocationFrom >= vm.LocationTo
                ? "Loss From must be less than Loss To." : null;

            return message;
        }

        #endregion
    }
}
