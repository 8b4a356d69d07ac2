/*
 * Rejects a plot cluster whose GroundCallMeasure is exactly "M" with a fixed message. The
 * comparison is ordinal and case-sensitive, so "m" passes, and any other value, null included,
 * gives a null message.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    using SYDAFEN.Common.Domain.Validation;
    using Core;
    using SYDAFEN.Common.Utility.Tracking;
    using SYDAFEN.Common.ViewModel.Model.Site;

    public class GroundCallXgoCantHaveMeasurePlot : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var measureClusterVm = instance as PlotClusterVm;

            string msg = measureClusterVm.GroundCallMeasure == "M" ? "XGO shouldn't have Measure Plot." : null;
              
            return (RuleResult)msg;
        }
    }
}
