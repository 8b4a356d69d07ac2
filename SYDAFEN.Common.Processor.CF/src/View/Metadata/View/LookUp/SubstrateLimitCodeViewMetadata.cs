/*
 * Configures the selector for codes from the SubstrateLimit lookup source. It sets the label and
 * tooltip, and sets the default code to "1".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SubstrateLimit")]
    public class SubstrateLimitCodeViewMetadata : CodeViewMetadata
    {
        #region Constructors and Destructors

        public SubstrateLimitCodeViewMetadata()
        {
            Label = "Select Substrate Limit";
            DefaultCode = "1";
            ToolTip = new TextToolTip("Select a Substrate Limit.");
        }

        #endregion
    }
}
