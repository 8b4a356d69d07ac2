/*
 * Defines the shrub species lookup field for the "ShrubSpecies" code set, with its label and
 * tooltip; the default code is an empty string rather than a listed code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("ShrubSpecies")]
    public class ShrubSpeciesCodeViewMetadata : CodeViewMetadata
    {
        public ShrubSpeciesCodeViewMetadata()
        {
            this.Label = "Select Shrub Species";
            this.DefaultCode = string.Empty;
            this.ToolTip = new TextToolTip("Select shrub species.");
        }
    }
}
