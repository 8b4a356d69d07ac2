/*
 * Defines the substrate type lookup field, tied by its LookupSource attribute to the
 * "SubstrateType" code set, with its prompt label, capitalised tooltip text and default code "1".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SubstrateType")]
    public class SubstrateTypeCodeViewMetadata : CodeViewMetadata
    {
        public SubstrateTypeCodeViewMetadata()
        {
            this.Label = "Select Substrate Type";
            this.DefaultCode = "1";
            this.ToolTip = new TextToolTip("Select a Substrate Type.");
        }
    }
}
