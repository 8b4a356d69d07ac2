/*
 * Flags a plot cluster whose Number equals the Number of another cluster in the same list.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class AllPlotNumbersUniqueByCategory : ListRule
    {
        public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;
            // A list with one item or none cannot contain a duplicate, so the comparison is
            // skipped.
            if (enumerable.Count() > 1)
            {
                var pc = (PlotClusterVm)instance;
                // The instance is excluded by reference. The comparison uses Number, while the
                // message shows PlotNumber.
                if (enumerable.Cast<PlotClusterVm>().Where(p => p != pc).Any(p => p.Number == pc.Number))
                {
                    message = string.Format("Plot number ({0}) is duplicate.", pc.PlotNumber);
                }
            }
            return message;
        }
    }
}
