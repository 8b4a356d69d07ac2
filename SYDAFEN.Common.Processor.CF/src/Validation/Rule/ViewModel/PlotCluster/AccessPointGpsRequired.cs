/*
 * Reports an access point whose GPS data is incomplete. The check passes only when elevation, UTM
 * easting, northing and zone are all present.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
	public class AccessPointGpsRequired : InstanceRule
	{
		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var siteNavigation = (SiteNavigationVm) instance;
			// The message string or null is returned directly as the RuleResult. A single missing
			// field, such as the zone alone, is enough to produce the message.
			return siteNavigation.SiteNavigationLocationElevation == null 
		        || siteNavigation.SiteNavigationLocationUtmEasting == null 
		        || siteNavigation.SiteNavigationLocationUtmNorthing == null 
		        || siteNavigation.SiteNavigationLocationUtmZone == null 
		            ? "Access Point GPS is missing or incomplete." : null;
		}
	}
}
