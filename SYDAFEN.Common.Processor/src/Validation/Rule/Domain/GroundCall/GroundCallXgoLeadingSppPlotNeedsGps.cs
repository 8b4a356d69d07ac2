/*
 * Requires GPS on a plot that holds a site tree. A plot with full GPS passes immediately.
 * Otherwise the global tree detail list is scanned for a site tree whose PlotMeasurementId matches
 * the plot's Id.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallXgoLeadingSppPlotNeedsGps : InstanceRule
    {
        private readonly IGlobal _global;

        public GroundCallXgoLeadingSppPlotNeedsGps(IGlobal global)
        {
            _global = global;
        }

        /// <summary>
        /// Plots without any site tree pass even when their GPS is blank or partial.
        /// </summary>
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var plot = instance as PlotClusterVm;
            // Full GPS short-circuits the check, so the global tree list is only read for plots
            // that lack complete coordinates.
            return plot.HasFullGps
                ? null
                : _global.TreeDetails.Any(td => td.PlotMeasurementId == plot.Id && td.IsSiteTree)
                    ? "Plot with sample tree should have GPS coordinates."
                    : null;
        }
    }
}
