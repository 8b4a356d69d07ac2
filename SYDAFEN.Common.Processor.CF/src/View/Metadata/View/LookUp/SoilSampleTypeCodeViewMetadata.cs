/*
 * Describes the soil sample type code picker: lookup source SoilSampleType, OS preselected as the
 * default code, and a fixed label and tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource(@"SoilSampleType")]
    public class SoilSampleTypeCodeViewMetadata : CodeViewMetadata
    {
        public SoilSampleTypeCodeViewMetadata()
        {
            Label = "Select Soil Sample Type";
            DefaultCode = "OS";
            ToolTip = new TextToolTip(@"Select a soil sample type.");
        }
    }
}
