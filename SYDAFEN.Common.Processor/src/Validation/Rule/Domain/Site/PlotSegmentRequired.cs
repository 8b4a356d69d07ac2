/*
 * Applies the CodeValid check to the plot segment, labelled "Plot Size". The check runs only for
 * plot measurements whose status is neither empty nor NOC.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.Extensions;
using Core = SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class PlotSegmentRequired : CodeValid
    {
        public PlotSegmentRequired()
            : base(nameof(DataAddon.PlotSegment), "Plot Size")
        {
        }

        public override Core.RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData data, object instance, object property)
        {
            // The instance must be a PlotMeasurement; any other type leaves p null, and reading
            // its status then throws.
            var p = instance as PlotMeasurement;
            if (p.MeasurementStatus.IsNullOrEmpty() || p.MeasurementStatus == "NOC")
            {
                return null;
            }

            return base.Validate(data, instance, property);
        }
    }
}
