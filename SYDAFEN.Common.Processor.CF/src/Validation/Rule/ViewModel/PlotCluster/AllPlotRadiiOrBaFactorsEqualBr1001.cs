/*
 * Requires every plot cluster in a list to match the lowest-numbered plot: BAF for variable-radius
 * plots and radius for fixed plots.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
   public class AllPlotRadiiOrBaFactorsEqualBr1001 : ListRule
   {
      public override RuleResult Validate(ValidationData validation, System.Collections.Generic.IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
      {
         string message = null;
         // A list with one plot passes, since there is nothing to compare.
         if (enumerable.Count() > 1)
         {
            // The plot with the lowest PlotNumber is the reference that every other plot must
            // match.
            var pc =
               enumerable.Cast<PlotClusterVm>().OrderBy(pp => pp.PlotNumber).FirstOrDefault();
            var plotCluster = (PlotClusterVm)instance;

            // The reference plot itself is not checked.
            if (pc != null && pc != plotCluster)
            {
               var importantPlotCluster = pc;
               // Example: the reference BAF is 5 and this variable-radius plot has BAF 10, so the
               // message reads "BAF must equal 5."
               if (plotCluster.IsVariableRadius)
               {
                  if (!plotCluster.BasalAreaFactor.FloatingPointEqual(importantPlotCluster.BasalAreaFactor))
                  {
                     message = string.Format("BAF must equal {0}.",
                                             importantPlotCluster.BasalAreaFactor);
                  }
               }
               else
               {
                  if (!plotCluster.PlotRadius.FloatingPointEqual(importantPlotCluster.PlotRadius))
                  {
                     message = string.Format("Radius must equal {0}.",
                                             importantPlotCluster.PlotRadius);
                  }
               }
            }
         }

         return message;
      }
   }
}
