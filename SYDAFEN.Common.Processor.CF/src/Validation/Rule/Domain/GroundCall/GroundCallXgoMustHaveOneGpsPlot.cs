/*
 * Requires that at least one plot cluster in the given set has full GPS coordinates. The result is
 * always attached to the first cluster, and it gets a message only when none qualifies.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Resources;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallXgoMustHaveOneGpsPlot : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var result = new RuleResult();
            // The instance must be a non-empty sequence of PlotClusterVm. Otherwise First throws,
            // either on the null left by `as` or on an empty sequence.
            var plotClusters = instance as IEnumerable<PlotClusterVm>;
            result.Instance = plotClusters.First();
            if (!plotClusters.Any(pc2 => pc2.HasFullGps))
            {
                result.Message = "At least one of the plots needs GPS coordinates.";
            }
            return result;
        }
    }
}
