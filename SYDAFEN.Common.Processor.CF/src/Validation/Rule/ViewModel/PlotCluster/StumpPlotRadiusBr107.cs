/*
 * Validates the stump plot radius of a plot measurement against rules chosen by the site purpose
 * in IDataGlobal. Only stump-mapping measurements are checked, and only when the measurement
 * status is set and is not "NOC". PSP sites need only some radius. CMI, NFI and YSM sites need a
 * radius that formats to "2.50", and other purposes produce no message.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class StumpPlotRadiusBr107 : InstanceRule
    {
        #region Members

        protected readonly IDataGlobal _DataGlobal;
        protected readonly IGlobal _Global;

        #endregion

        #region Constructors

        public StumpPlotRadiusBr107(IGlobal global, IDataGlobal data)
        {
            _Global = global;
            _DataGlobal = data;
        }
        #endregion

        #region Methods

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var plotMeasurement = (PlotMeasurement)instance;
            if (plotMeasurement.Category != PlotCategory.StumpMapping || plotMeasurement.MeasurementStatus.IsNullOrEmpty() || plotMeasurement.MeasurementStatus == "NOC")
            {
                return null;
            }

            string message = null;
            // Formats the radius to two decimals, with a missing radius counted as 0. For example,
            // 2.499 becomes "2.50" and passes, 2.4 becomes "2.40", and null becomes "0.00".
            string CompPlotRad = string.Format("{0:N2}", plotMeasurement.PlotRadius ?? 0f);
            if (_DataGlobal.SitePurpose.IsPsp())
            {
                message = plotMeasurement.PlotRadius != null ? null : "Stump Plot radius is missing.";
            }
            else if (CompPlotRad != "2.50")
            {
                // For any other non-PSP purpose, a radius other than 2.50 leaves the message null.
                if (_DataGlobal.SitePurpose.IsCmi() || _DataGlobal.SitePurpose.IsNfi() || _DataGlobal.SitePurpose.IsYsm())
                {
                    message = string.Format("Stump Plot Radius is invalid/missing for {1}-sample.", plotMeasurement.PlotRadius, _DataGlobal.SitePurpose);
                }
            }
            return message;
        }

        #endregion
    }
}
