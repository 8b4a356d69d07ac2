/*
 * Requires the tie point UTM zone, easting and northing to be all filled or all empty. Each clause
 * says that if one part has a value, the other two must have values too.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallCompleteTiePointGps : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = instance as SiteNavigationVm;
            // For example, zone and easting set but northing missing: the first clause sees
            // easting present without northing, so it is false and the message is returned. If all
            // three are empty, every clause holds through its leading negation.
            var result = ((!vm.TiePointLocationUtmEasting.HasValue || (vm.TiePointLocationUtmNorthing.HasValue && vm.TiePointLocationUtmZone.HasValue)) &&
                          (!vm.TiePointLocationUtmNorthing.HasValue || (vm.TiePointLocationUtmEasting.HasValue && vm.TiePointLocationUtmZone.HasValue)) &&
                          (!vm.TiePointLocationUtmZone.HasValue || (vm.TiePointLocationUtmNorthing.HasValue && vm.TiePointLocationUtmEasting.HasValue)))
                             ? null
                             : "Tie Point GPS must be complete or blank (UTM Zone, Easting and Northing).";
            return result;
        }
    }
}
