/*
 * Requires a crown class on live standing trees, unless the measurement anomaly is "P". A crown
 * class that is null or empty both count as missing and return the message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class CrownClassForLiveTree : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // The cast throws if the instance is not a tree detail.
            var tree = (TreeDetailVm) instance;

            return tree.MeasurementAnomaly != "P"
                   && tree.IsLive
                   && tree.IsStanding
                   && string.IsNullOrEmpty(tree.CrownClass)
                ? "Crown Class required for live tree."
                : null;
        }
    }
}
