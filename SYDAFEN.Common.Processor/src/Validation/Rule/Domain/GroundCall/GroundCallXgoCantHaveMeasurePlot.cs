/*
 * Flags a plot cluster whose GroundCallMeasure code is "M"; any other value, including null,
 * passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallXgoCantHaveMeasurePlot : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // The as-cast expects a PlotClusterVm; the message is returned only for an exact "M".
            return ((instance as PlotClusterVm).GroundCallMeasure == "M") ? "XGO shouldn't have Measure Plot." : null;
        }
    }
}
