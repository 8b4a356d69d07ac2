/*
 * Validates against the PartialPlotReason lookup, naming it "Plot Type" in its messages.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Code;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site {
  public class PartialPlotReasonRequired : CodeValid {
    public PartialPlotReasonRequired()
      : base( "PartialPlotReason", "Plot Type" ) {
    }
  }
}
