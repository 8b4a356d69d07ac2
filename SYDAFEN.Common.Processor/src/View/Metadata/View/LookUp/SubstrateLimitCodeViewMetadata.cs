/*
 * Defines the substrate limit lookup field, tied by its LookupSource attribute to the
 * "SubstrateLimit" code set, with its prompt label, capitalised tooltip text and default code "1".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SubstrateLimit")]
    public class SubstrateLimitCodeViewMetadata : CodeViewMetadata
    {
        public SubstrateLimitCodeViewMetadata()
        {
            this.Label = "Select Substrate Limit";
            this.DefaultCode = "1";
            this.ToolTip = new TextToolTip("Select a Substrate Limit.");
        }
    }
}
