/*
 * Defines the lookup field for the "HorizonMeasurementType" code set; its label and tooltip say
 * "soil horizon measurement type", wording the class name leaves out, and it defaults to "D".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("HorizonMeasurementType")]
    public class HorizonMeasurementTypeCodeViewMetadata : CodeViewMetadata
    {
        public HorizonMeasurementTypeCodeViewMetadata()
        {
            this.Label = "Select Soil Horizon Measurement Type";
            this.DefaultCode = "D";
            this.ToolTip = new TextToolTip("Select a soil horizon measurement type.");
        }
    }
}
