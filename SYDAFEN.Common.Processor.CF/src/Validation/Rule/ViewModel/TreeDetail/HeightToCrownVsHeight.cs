/*
 * Flags a live tree whose height to live crown is greater than its total height after that height
 * passes through RoundUp. Dead trees, and trees missing either value, produce no message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class HeightToCrownVsHeight : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;
            string msg = null;

            if (tree.IsLive)
            {
                if (tree.HeightToLiveCrown.HasValue && tree.TotalHeight.HasValue)
                {
                    // The comparison is against the rounded value, not the raw TotalHeight, and a
                    // crown height equal to it passes.
                    if (tree.HeightToLiveCrown.Value > tree.TotalHeight.RoundUp())
                    {
                        msg = "Height to Live Crown exceeds Tree Length.";
                    }
                }
            }

            return msg;
        }
    }
}
