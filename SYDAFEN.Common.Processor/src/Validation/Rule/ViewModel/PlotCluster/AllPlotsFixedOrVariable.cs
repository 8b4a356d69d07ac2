/*
 * Requires each plot cluster in a list to share the fixed-area or variable-radius setting of the
 * plot with the lowest PlotNumber, so the whole list uses one plot type.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class AllPlotsFixedOrVariable : ListRule
    {
        public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;

            if (enumerable.Count() > 1)
            {
                var firstPc = enumerable.Cast<PlotClusterVm>().OrderBy(p => p.PlotNumber).FirstOrDefault();

                var pc = (PlotClusterVm)instance;
                if (firstPc != null && firstPc != pc)
                {
                    if (pc.IsVariableRadius != firstPc.IsVariableRadius)
                    {
                        // The message names the reference plot's type. If the first plot is
                        // variable radius, a fixed plot reads "This plot must be Variable Radius
                        // ...".
                        message = $"This plot must be {(firstPc.IsVariableRadius ? "Variable Radius" : "Fixed Area")} based on the settings of first plot.";
                    }
                }
            }

            return message;
        }
    }
}
