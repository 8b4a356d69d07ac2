/*
 * Fails a site feature assessment when its bedrock, rock fragment, flowing water and standing
 * water percentages add up to more than 100.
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
        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var siteFeatureAssessment = (SiteFeatureAssessment) instance;

            // Each term goes through ZeroOrValue before the sum. For example, 40 + 30 + 20 + 15 =
            // 105 fails, while a total of exactly 100 passes.
            return siteFeatureAssessment.BedrockSubstratePercent.ZeroOrValue() +
                   siteFeatureAssessment.RockFragmentSubstratePercent.ZeroOrValue() +
                   siteFeatureAssessment.FlowingWaterPercent.ZeroOrValue() +
                   siteFeatureAssessment.StandingWaterPercent.ZeroOrValue() > 100
                ? "Total Cover% exceeds 100."
                : null;
        }

        #endregion
    }
}
