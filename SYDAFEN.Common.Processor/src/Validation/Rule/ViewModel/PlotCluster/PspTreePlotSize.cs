/*
 * Checks that a TD plot records its size. A circular plot with shape CI needs a radius, and any
 * other shape, including null, needs both length and width. Results carry the plot as Instance and
 * list the names of the missing properties.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class PspTreePlotSize : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var pc = (PlotClusterVm)instance;

            if (pc.Category != PlotCategory.TD)
                return null;

            // A CI plot with a radius returns no message, even if length or width is empty.
            if (pc.PlotShape == "CI")
            {
                if (pc.PlotRadius == null)
                {
                    return new RuleResult {Message = $"Tree Plot Radius is missing.", Instance = pc, Properties = new[] {"PlotRadius"}}; // TMOVH08
                }
            }
            else if (pc.PlotLength == null || pc.PlotWidth == null)
            {
                var ruleResult = new RuleResult {Instance = pc};

                // When exactly one value is missing, only that field is named. Length 20 with no
                // width reports Plot Width, and with neither value both names are listed.
                if (pc.PlotLength != null && pc.PlotWidth == null)
                {
                    ruleResult.Message = $"Tree Plot Width is missing."; // TMOVH07
                    ruleResult.Properties = new[] {"PlotWidth"};
                }
                else if (pc.PlotLength == null && pc.PlotWidth != null)
                {
                    ruleResult.Message = $"Tree Plot Length is missing."; // TMOVH06
                    ruleResult.Properties = new[] {"PlotLength"};
                }
                else
                {
                    ruleResult.Message = $"Tree Plot Length and Width are missing."; // TMOVH05
                    ruleResult.Properties = new[] {"PlotLength", "PlotWidth"};
                }

                return ruleResult;
            }
            
            return null;
        }
    }
}
