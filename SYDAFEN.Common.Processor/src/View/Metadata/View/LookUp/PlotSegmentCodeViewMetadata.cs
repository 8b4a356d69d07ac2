/*
 * Defines the plot segment lookup field, tied by its LookupSource attribute to the "PlotSegment"
 * code set, setting its label, tooltip text and the default code "FULL".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("PlotSegment")]
    public class PlotSegmentCodeViewMetadata : CodeViewMetadata
    {
        public PlotSegmentCodeViewMetadata()
        {
            this.Label = "Select Plot Segment";
            this.DefaultCode = "FULL";
            this.ToolTip = new TextToolTip("Select a plot segment.");
        }
    }
}
