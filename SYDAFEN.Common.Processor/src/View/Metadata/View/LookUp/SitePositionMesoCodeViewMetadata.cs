/*
 * Defines the meso site position lookup field, tied by its LookupSource attribute to the
 * "SitePositionMeso" code set, with its prompt label, tooltip text and default code "F".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SitePositionMeso")]
    public class SitePositionMesoCodeViewMetadata : CodeViewMetadata
    {
        public SitePositionMesoCodeViewMetadata()
        {
            this.Label = "Select Site Position Meso";
            this.DefaultCode = "F";
            this.ToolTip = new TextToolTip("Select a site position meso.");
        }
    }
}
