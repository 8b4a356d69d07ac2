/*
 * Describes the WildlifeUse lookup picker with its prompt label, a default code of "C" and a text
 * tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("WildlifeUse")]
    public class WildLifeUseCodeViewMetadata : CodeViewMetadata
    {
        public WildLifeUseCodeViewMetadata()
        {
            Label = "Select Wildlife Use";
            DefaultCode = "C";
            ToolTip = new TextToolTip("Select a wildlife use.");
        }
    }
}
