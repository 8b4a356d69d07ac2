/*
 * List rule that makes every plot in a set match the fixed-area or variable-radius choice of the
 * plot with the lowest PlotNumber. Each plot is checked against that first plot, and a set of one
 * plot is never checked.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    using System.Collections.Generic;
    using System.Linq;
    using Core;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Utility.Tracking;
    using SYDAFEN.Common.ViewModel.Model.Site;

    public class AllPlotsFixedOrVariable : ListRule
    {
        public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;
            if (enumerable.Count() > 1)
            {
                // OrderBy keeps source order for equal numbers, so among ties the earliest plot
                // counts as first.
                var firstPlot = enumerable.Cast<PlotClusterVm>().OrderBy(p => p.PlotNumber).FirstOrDefault();
                var currentPlot = (PlotClusterVm) instance;
                // The first plot itself is never flagged. With plot 1 variable and plot 2 fixed,
                // validating plot 2 asks for "Variable Radius".
                if (firstPlot != null && firstPlot != currentPlot)
                {
                    var otherPlot = firstPlot;
                    if (currentPlot.IsVariableRadius != otherPlot.IsVariableRadius)
                    {
                        message = string.Format("This plot must be {0} based on the settings of first plot.", otherPlot.IsVariableRadius ? "Variable Radius" : "Fixed Area");
                    }
                }
            }
            return message;
        }
    }
}
