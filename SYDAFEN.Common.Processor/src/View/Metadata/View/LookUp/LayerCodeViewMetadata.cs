/*
 * Defines the layer lookup field for the "Layer" code set, defaulting to "1"; it is the only class
 * here that fills Excludes, listing code "T".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("Layer")]
    public class LayerCodeViewMetadata : CodeViewMetadata
    {
        public LayerCodeViewMetadata()
        {
            this.Label = "Select Layer";
            this.DefaultCode = "1";
            this.ToolTip = new TextToolTip("Select a layer.");
            Excludes = new[] {"T"};
        }
    }
}
