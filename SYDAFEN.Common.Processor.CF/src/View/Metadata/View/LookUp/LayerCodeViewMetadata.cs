/*
 * Configures the layer code picker, tagged with the Layer lookup source, defaulting to code 1 with
 * a label and a text tooltip, and placing code T in its Excludes list.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Io;
using SYDAFEN.Common.Utility.ExtentionMethods;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("Layer")]
    public class LayerCodeViewMetadata : CodeViewMetadata
    {
        public LayerCodeViewMetadata()
        {
            Label = "Select Layer";
            DefaultCode = "1";
            ToolTip = new TextToolTip("Select a layer.");
            Excludes = new[] { "T" };
        }
    }
}
