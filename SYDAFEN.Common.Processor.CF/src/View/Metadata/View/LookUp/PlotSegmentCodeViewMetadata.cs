/*
 * Sets up the code picker for the PlotSegment lookup with its label, a default code of "FULL" and
 * a tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("PlotSegment")]
    public class PlotSegmentCodeViewMetadata : CodeViewMetadata
    {
        public PlotSegmentCodeViewMetadata() : base()
        {
            Label = "Select Plot Segment";
            DefaultCode = "FULL";
            ToolTip = new TextToolTip("Select a plot segment.");
        }
    }
}
