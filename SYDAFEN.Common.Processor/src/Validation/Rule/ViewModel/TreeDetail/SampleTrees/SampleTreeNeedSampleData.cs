/*
 * Flags trees that hold sample or age data but do not use the sample tree flag.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    public class SampleTreeNeedSampleData : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            // && binds tighter than ||, so the record passes when all ten fields are empty, or
            // whenever the sample tree flag is used. A tree with only BoringAge 45 and no flag
            // gets the message.
            if (treeDetail.DiameterAtBoringHeight == null &&
                 treeDetail.AgeMeasurementHeight == null &&
                 treeDetail.AgeMeasure.IsNullOrEmpty() &&
                 treeDetail.MicroscopeAge is null &&
                 treeDetail.AgeCoreMissedYears == null &&
                 treeDetail.ProratedLength == null &&
                 treeDetail.BoringAge == null &&
                 treeDetail.IsSuitableForAge == null &&
                 treeDetail.IsSuitableForHeight == null &&
                 treeDetail.IsSuitableForSiteIndex == null ||
                 treeDetail.IsSampleTreeFlagUsed)
            {
                return null;
            }

            return "Missing Sample Type code (have age data without sample type).";
        }
    }
}
