/*
 * Site trees must carry a non-empty IsSuitableForHeight value; null or "" yields the message.
 * Trees that are not site trees are never flagged.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class HeightSuitableRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;
            var message = tree.IsSiteTree &&
                string.IsNullOrEmpty(tree.IsSuitableForHeight)
                ? "Suitable for Height flag is missing." : null;
            return message;
        }
    }
}
