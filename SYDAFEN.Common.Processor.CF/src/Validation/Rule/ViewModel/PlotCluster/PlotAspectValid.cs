/*
 * Validates plot aspect in stages. Heterogeneous plots without a centre tree plot are skipped, as
 * are "NOC" plots with no slope. A slope under 2 requires a blank aspect. All other plots get an
 * azimuth range check.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
   public class PlotAspectValid : InstanceRule
   {
      #region Fields

      private readonly IDataGlobal _dataGlobal;

      #endregion

      #region Constructors

      public PlotAspectValid(IDataGlobal dataGlobal)
      {
         _dataGlobal = dataGlobal;
      }

      #endregion

      #region Methods

      public override RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
      {
         var plot = (PlotClusterVm)instance;
         // Heterogeneous plots pass when the site purpose has no centre tree plot.
         if (plot.Category == PlotCategory.Heterogeneous && _dataGlobal.SitePurpose.HasCenterTreePlot() == false)
         {
            return null;
         }

         if (plot.MeasurementStatus == "NOC" && plot.PlotSlope == null)
         {
            return null;
         }

         // Example: slope 1 with aspect 90 gives the blank-aspect message. A null slope falls
         // through to the range check.
         if (plot.PlotSlope != null && plot.PlotSlope < 2 && plot.PlotSlope != null)
         {
            return plot.PlotAspect != null ? "Plot Aspect must be blank for Plot Slope < 2." : null;
         }

         // Delegates to AzimuthRange and adds the field name to the front of any error it reports.
         var result = new AzimuthRange("Plot Aspect").Validate(validation, instance, plot.PlotAspect);
         if (result.Message != null)
         {
            result.Message = "Plot Aspect " + result.Message;
         }

         return result;
      }

      #endregion
   }
}
