/*
 * Rejects age values on site trees whose AgeMeasure is found, by substring test, in the text
 * "NOC,PRE". Non-site trees and trees with no age measure pass.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using Core;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Utility.Tracking;

    public class MeasureCodeNocPreVsAge : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;

            if (tree.IsSiteTree && tree.AgeMeasure != null)
            {
                if ("NOC,PRE".Contains(tree.AgeMeasure))
                {
                    // Any one of these six fields having a value is enough to fail, for example a
                    // boring age alone.
                    if (tree.MicroscopeAge.HasValue || tree.BoringAge.HasValue || tree.TotalAge.HasValue || tree.ProratedLength.HasValue || tree.ProratedRingCount.HasValue || tree.AgeCoreMissedYears.HasValue)
                    {
                        return "Measure Code NOC/PRE cannot have any age values.";
                    }
                }
            }

            return null;
        }
    }
}
