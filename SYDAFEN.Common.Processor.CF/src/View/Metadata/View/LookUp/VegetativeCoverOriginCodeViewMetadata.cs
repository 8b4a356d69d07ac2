/*
 * Binds the VegetativeCoverOrigin lookup, named by the LookupSource attribute, to a code picker
 * view with its label and tooltip. It gives an empty string as the default code rather than a
 * specific code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("VegetativeCoverOrigin")]
    public class VegetativeCoverOriginCodeViewMetadata : CodeViewMetadata
    {
        public VegetativeCoverOriginCodeViewMetadata()
        {
            Label = "Select Vegetative Cover Origin";
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip("Select a vegetative cover origin.");
        }
    }
}
