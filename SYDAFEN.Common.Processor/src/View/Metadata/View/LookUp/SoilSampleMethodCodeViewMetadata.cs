/*
 * Defines the soil sample method lookup field, tied by its LookupSource attribute to the
 * "SoilSampleMethod" code set, setting its prompt label, tooltip text and default code "C".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilSampleMethod")]
    public class SoilSampleMethodCodeViewMetadata : CodeViewMetadata
    {
        public SoilSampleMethodCodeViewMetadata()
        {
            this.Label = "Select Soil Sample Method";
            this.DefaultCode = "C";
            this.ToolTip = new TextToolTip("Select a soil sample method.");
        }
    }
}
