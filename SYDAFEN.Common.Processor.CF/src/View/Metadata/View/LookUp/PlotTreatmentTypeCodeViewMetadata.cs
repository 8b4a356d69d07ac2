/*
 * Dialog metadata for choosing a plot treatment type from the "PlotTreatmentType" lookup.
 */
using       SYDAFEN.Common.Domain.Attributes;
using       SYDAFEN.Common.Processor.View.ToolTip;

namespace   SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("PlotTreatmentType")]
    public class PlotTreatmentTypeCodeViewMetadata : CodeViewMetadata {
        public PlotTreatmentTypeCodeViewMetadata() {
            Label = "Select Plot Treatment Type";
            // This code is selected when the dialog opens.
            DefaultCode = "NO";
            ToolTip = new TextToolTip(
                "Select a plot treatment type."
            );
        }
    }
}
