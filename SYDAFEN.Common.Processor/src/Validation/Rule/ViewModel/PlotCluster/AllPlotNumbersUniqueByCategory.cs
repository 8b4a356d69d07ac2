/*
 * Flags a plot cluster whose Number is shared by another plot cluster in the same list passed to
 * the rule.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class AllPlotNumbersUniqueByCategory : ListRule
    {
        public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;

            // With one element or none, there is nothing to compare against.
            if (enumerable.Count() > 1)
            {
                var pc = (PlotClusterVm)instance;

                // Leaving the instance out keeps it from matching itself. Two plots both numbered
                // 3 each get the message.
                if (enumerable.Cast<PlotClusterVm>().Where(p => p != pc).Any(p => p.Number == pc.Number))
                {
                    message = $"Plot number ({pc.PlotNumber}) is duplicate."; // BR0006
                }
            }

            return message;
        }
    }
}
