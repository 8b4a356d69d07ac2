/*
 * Checks a set of plot clusters, passed in as the instance, and reports when plots with ground
 * call measure "M" exist but none of them has full GPS. The result always points at the first plot
 * in the set, so the message attaches there.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    using Core;
    using SYDAFEN.Common.Domain.Validation;
    using System.Collections.Generic;
    using System.Linq;
    using SYDAFEN.Common.Utility.Tracking;
    using SYDAFEN.Common.ViewModel.Model.Site;

    public class GroundCallXgvMustHaveOneGpsPlot : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var result = new RuleResult();
            // The instance is read as the whole set of plots rather than as a single tracked
            // object.
            var plots = (instance as IEnumerable<PlotClusterVm>);
            result.Instance = plots.First();
            // With three plots, two marked "M" and neither with full GPS, the message is set. If
            // no plot is "M", the result carries no message.
            var gvPlots = plots.Where(pc => pc.GroundCallMeasure == "M");
            if (gvPlots.Any())
            {
                //must have at least 1 plot with GPS
                if (!gvPlots.Any(pc2 => pc2.HasFullGps))
                {
                    result.Message = "At least one of the Measure plots needs GPS.";
                }
            }            
            return result;
        }

    }
}
