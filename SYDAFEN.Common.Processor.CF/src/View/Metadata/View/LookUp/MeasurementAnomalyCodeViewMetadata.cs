/*
 * Describes the MeasurementAnomaly lookup picker; it allows no selection (IsNullable), defaults to
 * code "N" and shows a text tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("MeasurementAnomaly")]
    public class MeasurementAnomalyCodeViewMetadata : CodeViewMetadata
    {
        public MeasurementAnomalyCodeViewMetadata()
        {
            IsNullable = true;
            Label = "Select Measurement Anomaly Reason";
            DefaultCode = "N";
            ToolTip = new TextToolTip("Select a measurement anomaly reason.");
        }
    }
}
