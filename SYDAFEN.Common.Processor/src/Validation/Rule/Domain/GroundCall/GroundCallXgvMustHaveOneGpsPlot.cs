/*
 * Requires full GPS on at least one of the plot clusters whose GroundCallMeasure is "M". If there
 * are no such plots, the rule passes.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallXgvMustHaveOneGpsPlot : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var ruleResult = new RuleResult();
            var plotClusters = instance as IEnumerable<PlotClusterVm>;
            // The result is anchored on the first cluster of the whole collection, even when the
            // missing GPS belongs to a later measure plot. First throws when the collection is
            // empty.
            ruleResult.Instance = plotClusters.First();
            var measurePlots = plotClusters.Where(pc => pc.GroundCallMeasure == "M");
            // With no measure plots there is nothing to require, so the message stays null.
            if (measurePlots.Any())
            {
                if (!measurePlots.Any(pc2 => pc2.HasFullGps))
                {
                    ruleResult.Message = "At least one of the Measure plots needs GPS.";
                }
            }
            return ruleResult;
        }
    }
}
