/*
 * Checks the globally held ground-call plot clusters rather than the instance being validated. A
 * passing result points at the first cluster. With none, or a null list, it carries a message
 * asking for a tree plot.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class CalibrationCallMustHaveATreePlot : InstanceRule
    {
        private readonly IGlobal _global;

        public CalibrationCallMustHaveATreePlot(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var ruleResult = new RuleResult();

            var treePlotClusters = _global.GcPlotClusters;

            if (treePlotClusters != null && treePlotClusters.Any())
            {
                // The result has an Instance and no Message, so the first cluster is the target of
                // a passing result.
                ruleResult.Instance = treePlotClusters.First();
            }
            else
            {
                ruleResult.Message = "At least one tree plot must be collected.";
            }
            return (ruleResult);
        }
    }
}
