/*
 * Defines the soil sample type lookup field, tied by its LookupSource attribute to the
 * "SoilSampleType" code set, setting its prompt label, tooltip text and the default code "OS".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilSampleType")]
    public class SoilSampleTypeCodeViewMetadata : CodeViewMetadata
    {
        public SoilSampleTypeCodeViewMetadata()
        {
            this.Label = "Select Soil Sample Type";
            this.DefaultCode = "OS";
            this.ToolTip = new TextToolTip("Select a soil sample type.");
        }
    }
}
