/*
 * Requires a diameter on trees with a number, except for measurement anomaly P and for anomaly F
 * trees under 1.3 m tall.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Numerics;
    using SYDAFEN.Common.Utility.Tracking;

    public class TreeDiameterRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            // && binds tighter than ||, so anomaly F with height 1.2 passes, while F with height
            // 1.5, a number and no diameter gets the message.
            if ((treeDetail.MeasurementAnomaly == "P" ||
                (treeDetail.MeasurementAnomaly == "F" && treeDetail.TotalHeight != null) &&
                 treeDetail.TotalHeight.Value < 1.3))
            {
                return null;
            }

            if ((treeDetail.Number == null) || treeDetail.Diameter != null)
            {
                return null;
            }

            return "Tree Diameter is missing.";
        }
    }
}
