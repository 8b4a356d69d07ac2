/*
 * Checks the radius of a stump plot measurement according to site purpose. Only category ST
 * measurements with a non-empty MeasurementStatus other than "NOC" are checked. When
 * SitePurpose.IsPsp() holds, any entered radius passes and only a missing one fails. For CMI, NFI
 * and YSM purposes, the radius must format as "2.50".
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class StumpPlotRadiusBr107 : InstanceRule
    {
        protected readonly IDataGlobal _DataGlobal;
        protected readonly Data.IGlobal _Global;

        public StumpPlotRadiusBr107(Data.IGlobal global,
                                    IDataGlobal data)
        {
            _Global = global;
            _DataGlobal = data;
        }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation,
                                            ISelfTracking instance)
        {
            PlotMeasurement plotMeasurement = (PlotMeasurement)instance;
            if ((plotMeasurement.Category != PlotCategory.ST) || 
                plotMeasurement.MeasurementStatus.IsNullOrEmpty() ||
                plotMeasurement.MeasurementStatus == "NOC")
            {
                return null;
            }

            string message = null;

            // N2 rounds to two decimals in the current culture, and a null radius becomes "0.00".
            // So 2.504 formats as "2.50" and passes, while null or 2.6 fails.
            string plotRadius = $"{(plotMeasurement.PlotRadius ?? 0F):N2}";

            if (_DataGlobal.SitePurpose.IsPsp())
            {
                message = plotMeasurement.PlotRadius != null ? null : "Stump Plot radius is missing.";
            }
            else if (plotRadius != "2.50")
            {
                // A radius other than 2.50 is accepted for purposes outside these three.
                if (_DataGlobal.SitePurpose.IsCmi() || 
                    _DataGlobal.SitePurpose.IsNfi() || 
                    _DataGlobal.SitePurpose.IsYsm())
                {

                    // The message names the site purpose through placeholder {1}.
                    message = string.Format("Stump Plot Radius is invalid/missing for {1}-sample.", plotMeasurement.PlotRadius, _DataGlobal.SitePurpose);
                }
            }

            return message;
        }
    }
}
