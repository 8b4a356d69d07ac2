/*
 * Configures the selector for codes from the SoilNutrientRegime lookup source. It sets the label
 * and tooltip, and sets the default code to "C".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilNutrientRegime")]
    public class SoilNutrientRegimeCodeViewMetadata : CodeViewMetadata
    {
        #region Constructors and Destructors

        public SoilNutrientRegimeCodeViewMetadata()
        {
            Label = "Select Soil Nutrient Regime";
            DefaultCode = "C";
            ToolTip = new TextToolTip("Select a soil nutrient regime.");
        }

        #endregion
    }
}
