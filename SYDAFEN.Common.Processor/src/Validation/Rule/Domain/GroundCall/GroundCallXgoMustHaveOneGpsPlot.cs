/*
 * Validates a whole collection of plot clusters and requires at least one of them to have full
 * GPS. The result is anchored on the first cluster so the message has an instance to attach to.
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
    public class GroundCallXgoMustHaveOneGpsPlot : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var ruleResult = new RuleResult();
            // The instance here is the collection itself, not a single plot.
            var plotClusters = instance as IEnumerable<PlotClusterVm>;
            // First throws on an empty collection, so callers must pass at least one cluster.
            ruleResult.Instance = plotClusters.First();
            if (!plotClusters.Any(pc2 => pc2.HasFullGps))
            {
                ruleResult.Message = "At least one of the plots needs GPS coordinates.";
            }
            return ruleResult;
        }
    }
}
