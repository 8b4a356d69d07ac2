/*
 * Checks slope percent for either a plot cluster or a site feature assessment, and sets
 * validation.ErrorType to the severity of the problem found. Plot clusters first pass the same TD
 * and NOC skips as the other plot rules, while site feature assessment slopes are always checked.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class PlotSlopeValid : InstanceRule
    {
        private readonly IDataGlobal _dataGlobal;
        
        public PlotSlopeValid(IDataGlobal dataGlobal)
        {
            _dataGlobal = dataGlobal;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            int? plotSlope = default(int?);
            if (instance is PlotClusterVm)
            {
                var pc = (PlotClusterVm)instance;

                if (pc.Category == PlotCategory.TD && _dataGlobal.SitePurpose.HasCenterTreePlot() == false)
                    return null;

                if (pc.MeasurementStatus == "NOC" && pc.PlotSlope == null)
                    return null;

                plotSlope = pc.PlotSlope;
            }
            else
            {
                // Any instance that is not a PlotClusterVm is read as a SiteFeatureAssessment.
                plotSlope = (instance as SiteFeatureAssessment).SlopePercent;
            }

            // BR0024
            if (plotSlope == null)
            {
                validation.ErrorType = ErrorType.Error;
                return "Plot Slope % must be entered.";
            }
            
            // This is checked before the 150 limit so that values above 200 are Fatal, not
            // Warning. So 201 is Fatal, 180 and 200 are Warnings, and 150 passes.
            if (plotSlope > 200)
            {
                validation.ErrorType = ErrorType.Fatal;
                return "Plot Slope % is greater than 200.";
            }

            // Negative slopes, such as -5, also land in this Warning branch.
            if (plotSlope < 0 || plotSlope > 150)
            {
                validation.ErrorType = ErrorType.Warning;
                return "Plot Slope % should not exceed 150.";
            }

            return null;
        }
    }
}
