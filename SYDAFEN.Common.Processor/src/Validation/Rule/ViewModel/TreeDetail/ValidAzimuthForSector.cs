/*
 * Reports a tree whose azimuth does not fit its tagging sector. The message comes back when the
 * view model flags the azimuth, and null otherwise.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class ValidAzimuthForSector : InstanceRule
    {
        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
        {
            var td = (TreeDetailVm)instance;
            // Null here means the rule passes. A string becomes the rule result on return.
            string message = null;

            // The tree view model decides whether the azimuth fits its tagging sector.
            if (td.IsInvalidTaggingSectorAzimuth)
            {
                message = "Tree Azimuth invalid for tree Sector.";
            }

            return message;
        }
    }
}
