/*
 * Declares code-picker metadata for two lookup lists. The LookupSource attribute ties each class
 * to its source, and each constructor supplies a label, a tooltip and a default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("HorizonMeasurementType")]
    public class HorizonMeasurementTypeCodeViewMetadata : CodeViewMetadata
    {
        public HorizonMeasurementTypeCodeViewMetadata()
        {
            Label = "Select Soil Horizon Measurement Type";
            // The default code is a plain string and must match a code from the
            // HorizonMeasurementType source.
            DefaultCode = "D";
            ToolTip = new TextToolTip("Select a soil horizon measurement type.");
        }
    }

    [LookupSource("BasalDiameterClass")]
    public class BasalDiameterClassCodeViewMetadata : CodeViewMetadata
    {
        public BasalDiameterClassCodeViewMetadata()
        {
            Label = "Select Basal Diameter Class";
            DefaultCode = "2";
            ToolTip = new TextToolTip("Select a basal diameter class.");
        }
    }
}
