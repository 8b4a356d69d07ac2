/*
 * Flags a TreeDetailVm that has a microscope age but no total height, returning the message string
 * or null.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class AgeShouldHaveHeight : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // A direct cast, so a non-TreeDetailVm instance throws InvalidCastException.
            var tree = (TreeDetailVm)instance;
            var message = (tree.MicroscopeAge != null && tree.TotalHeight==null)
               ? "Height required for a tree with age."
               : null;
            return message;
        }
    }
}
