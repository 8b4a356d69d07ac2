/*
 * Defines the soil nutrient regime lookup field, tied by its LookupSource attribute to the
 * "SoilNutrientRegime" code set, with its prompt label, tooltip text and the default code "C".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilNutrientRegime")]
    public class SoilNutrientRegimeCodeViewMetadata : CodeViewMetadata
    {
        public SoilNutrientRegimeCodeViewMetadata()
        {
            this.Label = "Select Soil Nutrient Regime";
            this.DefaultCode = "C";
            this.ToolTip = new TextToolTip("Select a soil nutrient regime.");
        }
    }
}
