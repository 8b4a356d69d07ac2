/*
 * For a site ecosystem location whose site description location is "2", requires the site series
 * percentage to lie from 5 to 99 when it is present.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class RangeMeasurementSiteSeriesPercentageValid : InstanceRule
    {
        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var siteEcosystemLocation = (SiteEcosystemLocation) instance;

            // The fallback 0 and the empty string only feed the message. The condition below also
            // requires HasValue, so a missing percentage passes.
            var value = siteEcosystemLocation.SiteSeriesPercentage.HasValue ? siteEcosystemLocation.SiteSeriesPercentage.Value : 0;
            var stringValue = siteEcosystemLocation.SiteSeriesPercentage.HasValue ? siteEcosystemLocation.SiteSeriesPercentage.Value.ToString() : "";

            // With location "2", values of 4 or 100 fail, while 5, 99 or no value pass. Any other
            // location passes.
            if (siteEcosystemLocation.SiteDescriptionLocation == "2" && siteEcosystemLocation.SiteSeriesPercentage.HasValue && (value < 5 || value > 99))
            {
                return $"Site 2 Site Series % \"{stringValue}\" out of range 5-99% or empty.";
            }

            return null;
        }

        #endregion
    }
}
