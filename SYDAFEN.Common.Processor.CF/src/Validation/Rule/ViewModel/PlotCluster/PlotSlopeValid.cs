/*
 * Checks a plot's slope percentage, read from a PlotClusterVm or otherwise from a
 * SiteFeatureAssessment, and grades it in three tiers. Each failing check sets
 * validation.ErrorType before returning a message string, which converts to RuleResult; passing or
 * exempt input returns null.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class PlotSlopeValid : InstanceRule
    {
        /// <summary>
        /// Supplies SitePurpose, used to exempt TD plots.
        /// </summary>
        private readonly IDataGlobal _dataGlobal;

        public PlotSlopeValid(IDataGlobal dataGlobal)
        {
            _dataGlobal = dataGlobal;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            int? plotSlopePercent=default(Int32?);
            var siteFeatureAssessment = instance as SiteFeatureAssessment;
            if (instance is PlotClusterVm)
            {
                var plotClusterVm = (PlotClusterVm)instance;
                // TD plots are exempt unless the site purpose has a center tree plot.
                if (plotClusterVm.Category == PlotCategory.TD && !_dataGlobal.SitePurpose.HasCenterTreePlot())
                    return null;
                // A NOC measurement may leave slope blank; an entered slope is still
                // range-checked.
                if (plotClusterVm.MeasurementStatus == "NOC" && plotClusterVm.PlotSlope == null)
                    return null;

                plotSlopePercent = plotClusterVm.PlotSlope;
            }
            else plotSlopePercent = siteFeatureAssessment.SlopePercent;
            if (plotSlopePercent == null)
            {
                validation.ErrorType = ErrorType.Error;
                return "Plot Slope % must be entered.";
            }
            // Most severe tier first: 250 stops here as Invalid, 170 falls through to Warning, 100
            // passes.
            if (plotSlopePercent > 200)
            {
                validation.ErrorType = ErrorType.Invalid;
                return "Plot Slope % is greater than 200.";
            }
            if ((plotSlopePercent < 0) || (plotSlopePercent > 150))
            {
                validation.ErrorType = ErrorType.Warning;
                return "Plot Slope % should not exceed 150.";
            }
            return null;
        }
    }
}
