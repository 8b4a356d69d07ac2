/*
 * Requires the tie point UTM zone, easting and northing to be either all set or all empty. Setting
 * only one or two of them returns the message, which converts implicitly to a RuleResult, and null
 * means the rule passes.
 */
#region
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    /// <summary>
    /// b) VALIDATION: Tie Point GPS must be complete or blank (Zone, eastiong and northing)
    /// </summary>
    public class GroundCallCompleteTiePointGps : InstanceRule
	{
		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var siteVm = instance as SiteNavigationVm;
			// Each clause takes one field as present and fails if either of the other two is
			// absent; for example, easting and northing with no zone fail the second clause.
			if ((siteVm.TiePointLocationUtmEasting.HasValue && (!siteVm.TiePointLocationUtmNorthing.HasValue || !siteVm.TiePointLocationUtmZone.HasValue))
				||
				(siteVm.TiePointLocationUtmNorthing.HasValue && (!siteVm.TiePointLocationUtmEasting.HasValue || !siteVm.TiePointLocationUtmZone.HasValue))
				||
				(siteVm.TiePointLocationUtmZone.HasValue && (!siteVm.TiePointLocationUtmNorthing.HasValue || !siteVm.TiePointLocationUtmEasting.HasValue)))
			{
                return "Tie Point GPS must be complete or blank (UTM Zone, Easting and Northing).";
			}
            return null;
		}
	}
}
