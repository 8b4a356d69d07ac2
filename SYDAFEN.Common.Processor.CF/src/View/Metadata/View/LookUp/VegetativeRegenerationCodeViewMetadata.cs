/*
 * Configures the selector for codes from the VegetativeRegeneration lookup source. It sets the
 * label and tooltip, and sets the default code to an empty string.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("VegetativeRegeneration")]
    public class VegetativeRegenerationCodeViewMetadata : CodeViewMetadata
    {
        #region Constructors and Destructors

        public VegetativeRegenerationCodeViewMetadata()
        {
            Label = "Select Vegetative Regeneration";
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip("Select a vegetative regeneration.");
        }

        #endregion
    }
}
