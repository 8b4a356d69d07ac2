/*
 * Defines the measurement anomaly lookup field for the "MeasurementAnomaly" code set; unlike the
 * others it sets the inherited IsNullable flag to true, and it defaults to code "N".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("MeasurementAnomaly")]
    public class MeasurementAnomalyCodeViewMetadata : CodeViewMetadata
    {
        public MeasurementAnomalyCodeViewMetadata()
        {
            base.IsNullable = true;
            this.Label = "Select Measurement Anomaly Reason";
            this.DefaultCode = "N";
            this.ToolTip = new TextToolTip("Select a measurement anomaly reason.");
        }
    }
}
