/*
 * Defines the succession mortality basis lookup field; its LookupSource attribute names
 * "MortalityBasis", not the class name, so that string picks the code set, and the default is
 * empty.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("MortalityBasis")]
    public class SuccessionMortalityBasisCodeViewMetadata : CodeViewMetadata
    {
        public SuccessionMortalityBasisCodeViewMetadata()
        {
            this.Label = "Select Mortality Basis";
            this.DefaultCode = string.Empty;
            this.ToolTip = new TextToolTip("Select a Succession Mortality Basis Type.");
        }
    }
}
