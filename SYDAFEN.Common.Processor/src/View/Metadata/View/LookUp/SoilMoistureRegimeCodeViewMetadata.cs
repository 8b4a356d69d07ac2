/*
 * Defines the soil moisture regime lookup field, tied by its LookupSource attribute to the
 * "SoilMoistureRegime" code set, with its prompt label, tooltip text and the default code "4".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilMoistureRegime")]
    public class SoilMoistureRegimeCodeViewMetadata : CodeViewMetadata
    {
        public SoilMoistureRegimeCodeViewMetadata()
        {
            this.Label = "Select Soil Moisture Regime";
            this.DefaultCode = "4";
            this.ToolTip = new TextToolTip("Select a soil moisture regime.");
        }
    }
}
