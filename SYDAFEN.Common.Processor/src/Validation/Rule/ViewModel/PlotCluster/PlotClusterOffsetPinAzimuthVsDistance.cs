/*
 * For tree plot categories only, requires a stem map bearing to plot center whenever a stem map
 * offset distance is entered. Other categories and a null instance pass.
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
            var pc = (PlotClusterVm)instance;

            string message = null;

            if (pc == null || pc.Category.IsTreePlotCategory() == false)
                return message;

            // Only this direction is checked here. A bearing without a distance is left to
            // PlotClusterOffsetPinDistanceVsAzimuth.
            if (pc.StemMapOffsetDistance.HasValue)
            {
                if (pc.StemMapBearingToPlotCenter == null)
                {
                    message = "Offset Pin Azimuth required when have Distance.";
                }
            }

            return message;
        }
    }
}
