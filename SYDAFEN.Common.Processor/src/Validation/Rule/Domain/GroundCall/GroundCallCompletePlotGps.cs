/*
 * Accepts a plot cluster whose UTM position is either complete (HasFullGps) or entirely blank. If
 * only some of the zone, easting and northing are filled, for example an easting with no zone, the
 * rule fails.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallCompletePlotGps : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = instance as PlotClusterVm;
            // Passes on full GPS or when all three UTM parts are empty; any other mix returns the
            // message.
            return (vm.HasFullGps || (!vm.UtmEasting.HasValue && !vm.UtmNorthing.HasValue && !vm.UtmZone.HasValue)) ? null : "Plot GPS must be complete or blank (UTM Zone, Easting and Northing).";
        }
    }
}
