/*
 * Flags a small tree plot measurement that has no plot radius, unless its status is "NOC". Other
 * measurement types are never flagged, and a null message means there is no finding.
 */
#region
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class PlotMeasurementPlotRadius : PropertyRule
    {
        #region Overrides of ValidationRule

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string message = null;
            var measurement = (PlotMeasurement)instance;

            // A null status is not "NOC", so it still requires a radius.
            if (measurement.MeasurementStatus != "NOC" && measurement.MeasurementType == PlotMeasurementType.SmallTreePlot)
            {
                if(!measurement.PlotRadius.HasValue)
                {
                    message = "Plot radius is missing.";
                }
            }

            return message;
        }

        #endregion
    }
}
