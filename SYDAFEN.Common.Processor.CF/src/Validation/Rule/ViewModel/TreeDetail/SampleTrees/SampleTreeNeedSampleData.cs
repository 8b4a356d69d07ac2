/*
 * Reports a tree detail that has age or sample data recorded but does not use the sample-tree
 * flag.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class SampleTreeNeedSampleData : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var td = (TreeDetailVm)instance;
            // The rule passes when every listed field is null, with AgeMeasure null or empty, or
            // when IsSampleTreeFlagUsed is true; a BoringAge set with the flag unused produces the
            // message.
            var ret = ((td.DiameterAtBoringHeight == null) && (td.AgeMeasurementHeight == null) &&
                                              td.AgeMeasure.IsNullOrEmpty() &&
                                              td.MicroscopeAge == null && td.AgeCoreMissedYears == null &&
                                              td.ProratedLength == null && td.BoringAge == null &&
                                              td.IsSuitableForAge == null && td.IsSuitableForHeight == null &&
                                              td.IsSuitableForSiteIndex == null) || td.IsSampleTreeFlagUsed
                ? null
                : "Missing Sample Type code (have age data without sample type).";

            return ret;
        }
    }
}
