/*
 * Validates a plot cluster's aspect against its slope. Gentle slopes must have no aspect, and
 * other slopes need an aspect that passes the shared AzimuthRange check, whose message gets a
 * "Plot Aspect" prefix.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class PlotAspectValid : InstanceRule
    {
        private readonly IDataGlobal _dataGlobal;

        public PlotAspectValid(IDataGlobal dataGlobal)
        {
            _dataGlobal = dataGlobal;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var pc = (PlotClusterVm)instance;

            // TD plots are skipped unless the site purpose has a center tree plot, and NOC plots
            // without a slope are skipped as well.
            if (pc.Category == PlotCategory.TD && _dataGlobal.SitePurpose.HasCenterTreePlot() == false)
                return null;

            if (pc.MeasurementStatus == "NOC" && pc.PlotSlope == null)
                return null;
                
            // A null slope makes this comparison false, so such a plot still gets the range check.
            // A slope of 1 with an aspect of 90 fails here.
            if (pc.PlotSlope < 2)
                return pc.PlotAspect!= null ? "Plot Aspect must be blank for Plot Slope < 2." : null; // BR0095

            var result = new AzimuthRange("Plot Aspect").Validate(validation, instance, pc.PlotAspect);

            if (result.Message != null)
            {
                result.Message = $"Plot Aspect {result.Message}";
            }

            return result;
        }
    }
}
