/*
 * Defines the bark retention lookup field, bound by its LookupSource attribute to the
 * "BarkRetention" code set, with its prompt label, tooltip text and default code "1".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("BarkRetention")]
    public class BarkRetentionCodeViewMetadata : CodeViewMetadata
    {
        public BarkRetentionCodeViewMetadata()
        {
            this.Label = "Select Bark Retention";
            this.DefaultCode = "1";
            this.ToolTip = new TextToolTip("Select a bark retention.");
        }
    }
}
