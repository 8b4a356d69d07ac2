/*
 * Binds the SitePositionMeso lookup, named in the LookupSource attribute, to a code picker view
 * with its label and tooltip, and sets "F" as its default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SitePositionMeso")]
    public class SitePositionMesoCodeViewMetadata : CodeViewMetadata
    {
        public SitePositionMesoCodeViewMetadata()
        {
            Label = "Select Site Position Meso";
            DefaultCode = "F";
            ToolTip = new TextToolTip("Select a site position meso.");
        }
    }
}
