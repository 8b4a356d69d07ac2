/*
 * Flags a Site Series percentage that is outside 5 to 99 on the site ecosystem location numbered
 * "2". Locations other than "2" and null percentages produce no message. The returned string
 * becomes the RuleResult through its implicit conversion.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class RangeMeasurementSiteSeriesPercentageValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // The instance is expected to be a SiteEcosystemLocation, because the lines that
            // follow read its members without a null check.
            var ecosystemDescription = (instance as SiteEcosystemLocation);

            var intValue = ecosystemDescription.SiteSeriesPercentage != null ? ecosystemDescription.SiteSeriesPercentage.Value : 0;
            var displayValue = ecosystemDescription.SiteSeriesPercentage != null ? ecosystemDescription.SiteSeriesPercentage.Value.ToString() : "";

            // Three cases: location "2" with 3 gives the message quoting "3", location "2" with 50
            // passes, and location "1" with 3 passes.
            var message = ecosystemDescription.SiteDescriptionLocation == "2" &&
                          ecosystemDescription.SiteSeriesPercentage != null &&
                          (intValue < 5 || intValue > 99)
                ? string.Format("Site 2 Site Series % \"{0}\" out of range 5-99% or empty.", displayValue)
                : null;

            return message;
        }
    }
}
