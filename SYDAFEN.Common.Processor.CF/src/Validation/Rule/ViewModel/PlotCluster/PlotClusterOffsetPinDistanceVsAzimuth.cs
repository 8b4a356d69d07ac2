/*
 * For plot clusters whose category passes IsTreePlotCategory, requires the stem map offset
 * distance whenever the bearing to plot center is entered. A null message means there is no
 * finding.
 */
#region
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
	//BR32.	
    public class PlotClusterOffsetPinDistanceVsAzimuth : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // A null instance casts to null and is handled by the check below; an instance of any
            // other type throws InvalidCastException here.
            var siteVm = (PlotClusterVm)instance;
            string message = null;
            if (siteVm == null || !siteVm.Category.IsTreePlotCategory())
            {
                return message;
            }

            if (siteVm.StemMapBearingToPlotCenter.HasValue)
            {
                if (!siteVm.StemMapOffsetDistance.HasValue)
                {
                    message = "Plot Offset Pin Distance required when have Azimuth.";
                }
            }
            return message;
        }
    }
}
