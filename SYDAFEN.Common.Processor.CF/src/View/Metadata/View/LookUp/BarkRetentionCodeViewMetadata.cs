/*
 * Configures the bark retention code picker, tagged with the BarkRetention lookup source, with
 * code 1 as default, a label and a plain text tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("BarkRetention")]
    public class BarkRetentionCodeViewMetadata : CodeViewMetadata
    {
        public BarkRetentionCodeViewMetadata()
        {
            Label = "Select Bark Retention";
            DefaultCode = "1";
            ToolTip = new TextToolTip("Select a bark retention.");
        }
    }
}
