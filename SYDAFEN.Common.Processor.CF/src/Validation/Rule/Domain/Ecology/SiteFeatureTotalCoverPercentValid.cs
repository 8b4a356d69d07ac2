/*
 * Checks that the four substrate and water cover percentages of a site feature assessment sum to
 * at most 100. It returns the message string as the rule result, or null when the total is in
 * range.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SiteFeatureTotalCoverPercentValid : InstanceRule
    {
        #region Public Methods and Operators

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var restriction = (SiteFeatureAssessment)instance;
            // Each percentage passes through ZeroOrValue before summing; e.g. 60 + 30 + 15 + 0
            // gives 105 and raises the message, while a total of exactly 100 passes.
            var total = restriction.BedrockSubstratePercent.ZeroOrValue() + restriction.RockFragmentSubstratePercent.ZeroOrValue()
                + restriction.FlowingWaterPercent.ZeroOrValue() + restriction.StandingWaterPercent.ZeroOrValue();
            string message = total > 100 ? "Total Cover% exceeds 100." : null;

            return message;
        }

        #endregion
    }
}
