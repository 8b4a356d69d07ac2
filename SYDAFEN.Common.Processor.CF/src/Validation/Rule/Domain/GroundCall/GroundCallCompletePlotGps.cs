/*
 * Checks that a plot cluster's GPS is either complete or empty. It reports an error when
 * HasFullGps is false while any of UtmZone, UtmEasting or UtmNorthing holds a value.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallCompletePlotGps : InstanceRule
    {
        #region Methods

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // The instance is expected to be a PlotClusterVm, because the as cast yields null for
            // any other type.
            var plotClusterVm = instance as PlotClusterVm;
            return (!plotClusterVm.HasFullGps && (
                plotClusterVm.UtmEasting != null ||
                plotClusterVm.UtmNorthing != null ||
                plotClusterVm.UtmZone != null)) ? "Plot GPS must be complete or blank (UTM Zone, Easting and Northing)." : null;
        }

        #endregion
    }
}
