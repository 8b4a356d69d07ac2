/*
 * Mirrors the azimuth rule: for tree plot categories, a stem map bearing to plot center needs a
 * stem map offset distance, while a distance alone passes here.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class PlotClusterOffsetPinDistanceVsAzimuth: InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var pc = (PlotClusterVm)instance;

            string message = null;

            // A null instance and non-tree categories return no message before either field is
            // read.
            if (pc == null || pc.Category.IsTreePlotCategory() == false)
                return message;

            if (pc.StemMapBearingToPlotCenter.HasValue)
            {
                if (!pc.StemMapOffsetDistance.HasValue)
                {
                    message = "Plot Offset Pin Distance required when have Azimuth.";
                }
            }

            return message;
        }
    }
}
