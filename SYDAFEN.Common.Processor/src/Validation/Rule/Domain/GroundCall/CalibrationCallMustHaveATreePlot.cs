/*
 * Checks that tree plots exist by reading the shared global plot cluster list instead of the
 * instance passed in. When at least one cluster is present, the result points at the first one and
 * carries no message. When the list is null or empty, the result carries only the error message.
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
    public class CalibrationCallMustHaveATreePlot : InstanceRule
    {
        /// <summary>
        /// Shared data source that is read on each call, so the result reflects the global state at
        /// validation time, not the state at construction.
        /// </summary>
        private readonly IGlobal _global;

        public CalibrationCallMustHaveATreePlot(IGlobal global)
        {
            _global = global;
        }
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var ruleResult = new RuleResult();
            var trees = _global.GcPlotClusters;
            if (trees != null && trees.Any())
            {
                // Anchors the passing result on the first cluster; the message stays unset.
                ruleResult.Instance = trees.First();
            }
            else
            {
                ruleResult.Message = "At least one tree plot must be collected.";
            }
            return ruleResult;
        }
    }
}
