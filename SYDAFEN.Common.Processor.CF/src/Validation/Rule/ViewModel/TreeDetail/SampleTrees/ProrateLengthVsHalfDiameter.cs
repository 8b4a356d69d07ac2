/*
 * Flags a sample tree whose prorated length exceeds half its diameter when both are present. With
 * diameter 30, a length of 16 exceeds 15 and yields the message, while exactly 15 passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class ProrateLengthVsHalfDiameter : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;
            return treeDetail.ProratedLength != null && treeDetail.Diameter != null &&
                   treeDetail.ProratedLength > treeDetail.Diameter * .5f
                       ? "Prorate Length exceeds half tree Diameter."
                       : null;
        }
    }
}
