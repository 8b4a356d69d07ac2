/*
 * Requires a fixed radius on circular ("CI") fixed-radius plots of both homogeneous and
 * heterogeneous categories.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
   public class PlotRadiusBr105 : InstanceRule
   {
      #region Methods

      public override RuleResult Validate(
         ValidationData validation, Utility.Tracking.ISelfTracking instance)
      {
         var plot = (PlotClusterVm)instance;
         string message = null;
         // Homogeneous variable-radius plots fail this test, and the inner test then removes
         // heterogeneous variable-radius plots as well.
         if ((plot.Category == PlotCategory.Homogeneous && plot.IsVariableRadius == false)
             || plot.Category == PlotCategory.Heterogeneous)
         {
            if (!plot.IsVariableRadius && plot.PlotShape == "CI")
            {
               // Only a missing radius is reported; the value itself is not range-checked here.
               if (!plot.PlotRadius.HasValue)
               {
                  message = "Fixed radius is required.";
               }
            }
         }

         return message;
      }

      #endregion
   }
}
