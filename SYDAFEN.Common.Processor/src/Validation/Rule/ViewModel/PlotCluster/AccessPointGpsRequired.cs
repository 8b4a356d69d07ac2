/*
 * Checks that a site navigation record has a complete access point position: elevation, UTM
 * easting, UTM northing and UTM zone must all have values. The instance is cast straight to
 * SiteNavigationVm, so this rule only fits navigation records.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class AccessPointGpsRequired: InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var siteNavigation = (SiteNavigationVm)instance;

            string message;
    

                // One missing part is enough to fail. A record with easting and northing but no
                // zone still gets the message.
                if (siteNavigation.SiteNavigationLocationElevation.HasValue == false ||
                    siteNavigation.SiteNavigationLocationUtmEasting.HasValue == false ||
                    siteNavigation.SiteNavigationLocationUtmNorthing.HasValue == false ||
                    siteNavigation.SiteNavigationLocationUtmZone.HasValue == false)
                {
                    message = "Access Point GPS is missing or incomplete.";
                }
            
                else
                {
                    message = null;
                }
            
            return message;
        }
    }
}
