/*
 * Flags a soil sample whose bottom depth is not greater than its top depth, unless the sample's
 * method is "F".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SoilSampleBottomDepthLessThanTopDepth : InstanceRule
    {
        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var soilSample = (SoilSample) instance;

            // Equal depths fail as well; for example, top 10 and bottom 10 return the message.
            return soilSample.Method != "F" && soilSample.BottomDepth <= soilSample.TopDepth
                ? "The bottom depth is less than the top depth."
                : null;
        }

        #endregion
    }
}
