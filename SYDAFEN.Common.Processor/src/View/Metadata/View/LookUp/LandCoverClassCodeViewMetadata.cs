/*
 * Defines the lookup field for the "LandCoverClass" code set; the label and tooltip call it a land
 * cover component rather than a class, and the default code is "V".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("LandCoverClass")]
    public class LandCoverClassCodeViewMetadata : CodeViewMetadata
    {
        public LandCoverClassCodeViewMetadata()
        {
            this.Label = "Select Land Cover Component";
            this.DefaultCode = "V";
            this.ToolTip = new TextToolTip("Select a land cover component.");
        }
    }
}
