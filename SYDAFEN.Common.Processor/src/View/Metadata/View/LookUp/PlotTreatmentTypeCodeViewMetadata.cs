/*
 * Defines the plot treatment type lookup field, tied by its LookupSource attribute to the
 * "PlotTreatmentType" code set, with its prompt label, tooltip text and default code "NO".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("PlotTreatmentType")]
    public class PlotTreatmentTypeCodeViewMetadata : CodeViewMetadata
    {
        public PlotTreatmentTypeCodeViewMetadata()
        {
            this.Label = "Select Plot Treatment Type";
            this.DefaultCode = "NO";
            this.ToolTip = new TextToolTip("Select a plot treatment type.");
        }
    }
}
