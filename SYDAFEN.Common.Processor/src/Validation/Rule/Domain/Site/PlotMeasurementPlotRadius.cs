/*
 * Requires a plot radius on SLTT plot measurements unless the status is "NOC". Other measurement
 * types are never checked.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class PlotMeasurementPlotRadius : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string result = null;
            var plotMeasurement = (PlotMeasurement) instance;
            // A null status is not "NOC", so an SLTT measurement with no status still needs a
            // radius.
            if (plotMeasurement.MeasurementStatus != "NOC" && plotMeasurement.MeasurementType == PlotMeasurementType.SLTT)
            {
                if (plotMeasurement.PlotRadius == null)
                {
                    result = "Plot radius is missing.";
                }
            }
            // A null result means the radius is present or not required.
            return result;
        }
    }
}
