/*
 * Instance rule for plot clusters. When the category is a tree plot category and a stem map offset
 * distance is set, the bearing to plot center must also be set.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
  public class PlotClusterOffsetPinAzimuthVsDistance : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var plotCluster = (PlotClusterVm)instance;

      string message = null;
      // A null cluster or a non-tree category is never checked.
      if (plotCluster == null || !plotCluster.Category.IsTreePlotCategory())
      {
        return message;
      }
      // The check runs one way only: a bearing without a distance passes.
      if (plotCluster.StemMapOffsetDistance != null)
      {
        if (!plotCluster.StemMapBearingToPlotCenter.HasValue)
        {
          message = "Offset Pin Azimuth required when have Distance.";
        }
      }

      return message;
    }
  }
}
