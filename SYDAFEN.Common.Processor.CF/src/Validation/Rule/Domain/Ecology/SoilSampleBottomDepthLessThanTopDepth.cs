/*
 * Flags a soil sample whose bottom depth is no greater than its top depth, unless its method code
 * is "F".
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    using Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Utility.Tracking;

    public class SoilSampleBottomDepthLessThanTopDepth : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var soilSample = (SoilSample)instance;

            // Both depths must be set. With top 10 and bottom 5 the message is returned, and equal
            // depths trip it too because the test is <=.
            return soilSample.Method != "F" && soilSample.BottomDepth <= soilSample.TopDepth && soilSample.BottomDepth.HasValue && soilSample.TopDepth.HasValue ? "The bottom depth is less than the top depth." : null;
        }
    }
}
