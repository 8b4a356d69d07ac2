/*
 * Warns when the actual and the intended UTM zones of a site navigation differ. If either zone is
 * null, there is no message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
   public class NavigationActualVsIntendedUtmZone : InstanceRule
   {
      public override RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
      {
         string message = null;
         var navigation = instance as SiteNavigationVm;
         if (navigation.IntegratedPlotCenterLocationUtmZone != null
             && navigation.PreviousIpcLocationUtmZone != null)
         {
            // Example: the actual zone is 10 and the previous zone is 11, so the mismatch message
            // is set.
            message = navigation.IntegratedPlotCenterLocationUtmZone.Value != navigation.PreviousIpcLocationUtmZone.Value
                         ? "Actual vs Intended UTM Zone doesn't match."
                         : null;
         }

         return message;
      }
   }
}
