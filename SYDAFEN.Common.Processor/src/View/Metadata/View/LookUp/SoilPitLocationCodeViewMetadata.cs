/*
 * Defines the soil pit location lookup field for the "SoilPitLocation" code set; the label and
 * tooltip shorten it to "pit location", and the default code is "OS".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilPitLocation")]
    public class SoilPitLocationCodeViewMetadata : CodeViewMetadata
    {
        public SoilPitLocationCodeViewMetadata()
        {
            this.Label = "Select Pit Location";
            this.DefaultCode = "OS";
            this.ToolTip = new TextToolTip("Select a pit location.");
        }
    }
}
