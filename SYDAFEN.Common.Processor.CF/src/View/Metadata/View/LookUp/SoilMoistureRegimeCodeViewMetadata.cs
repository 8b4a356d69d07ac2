/*
 * Configures the SoilMoistureRegime lookup picker, giving its title, tooltip and "4" as the
 * default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilMoistureRegime")]
    public class SoilMoistureRegimeCodeViewMetadata : CodeViewMetadata
    {
        public SoilMoistureRegimeCodeViewMetadata()
        {
            Label = "Select Soil Moisture Regime";
            DefaultCode = "4";
            ToolTip = new TextToolTip("Select a soil moisture regime.");
        }
    }
}
