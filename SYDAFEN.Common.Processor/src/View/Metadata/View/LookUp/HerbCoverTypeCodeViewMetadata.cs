/*
 * Defines the herb cover type lookup field, tied by its LookupSource attribute to the
 * "HerbCoverType" code set, with its prompt label, tooltip text and default code "HE".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("HerbCoverType")]
    public class HerbCoverTypeCodeViewMetadata : CodeViewMetadata
    {
        public HerbCoverTypeCodeViewMetadata()
        {
            this.Label = "Select Herb Cover Type";
            this.DefaultCode = "HE";
            this.ToolTip = new TextToolTip("Select a herb cover type.");
        }
    }
}
