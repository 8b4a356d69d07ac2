/*
 * Instance rule that requires an azimuth on plot clusters whose partial-plot reason is SPLIT or
 * BOUNDARY.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
   public class BoundarySplitAzimuthRequired: InstanceRule
   {
      public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
      {
         // Throws InvalidCastException if the instance isn't a PlotClusterVm. Any other reason,
         // including null, passes, and the match is case-sensitive.
         var plot = (SYDAFEN.Common.ViewModel.Model.Site.PlotClusterVm)instance;

         //Boundary or Split plot must have a boundary/split plot azimuth.
         return ((plot.PartialPlotReason == "SPLIT" || plot.PartialPlotReason == "BOUNDARY") &&
                 plot.AzimuthBoundarySplit == null)
                   ? "Boundary or Split plot must have a boundary/split plot azimuth."
                   : null;
      }
   }
}
