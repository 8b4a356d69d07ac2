/*
 * A code rule for PlotMeasurement.PartialPlotReason, set up through CodeValid with the label "Plot
 * Type"; it adds no logic of its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using Core = SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class PartialPlotReasonRequired : CodeValid
    {
        public PartialPlotReasonRequired()
            : base(nameof(PlotMeasurement.PartialPlotReason), "Plot Type")
        {
        }
    }
}
