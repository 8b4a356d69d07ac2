/*
 * Checks that a loss indicator with code BTP starts at the tree's total height. The owning tree
 * detail is found among the global tree details by the indicator's TreeMeasurementId.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossBrokentTopLocationFromEqualTreeHeight : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeLossIndicatorVm = (TreeLossIndicatorVm) instance;

            // Single throws unless exactly one loaded tree detail has that id.
            var treeDetailVm =
                Injector.Resolve<IGlobal>().TreeDetails.Single(td => td.Id == treeLossIndicatorVm.TreeMeasurementId);

            string errorMessage;

            // A BTP indicator with no LocationFrom fails, and the match uses exact Equals, so 12.0
            // against a height of 12.05 fails. Any other code passes.
            if (treeLossIndicatorVm.Code == "BTP"
                && !(treeLossIndicatorVm.LocationFrom.HasValue
                    && treeLossIndicatorVm.LocationFrom.Value.Equals(treeDetailVm.TotalHeight)))
            {
                errorMessage = "Loss Indicator BTP From height does not match tree height.";
            }
            else
            {
                errorMessage = null;
            }

            return errorMessage;
        }
    }
}
