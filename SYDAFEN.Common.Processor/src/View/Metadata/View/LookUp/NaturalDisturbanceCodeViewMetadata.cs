/*
 * Defines the natural disturbance lookup field for the "NaturalDisturbance" code set, with its
 * prompt label and tooltip; the default code is an empty string, not a listed code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("NaturalDisturbance")]
    public class NaturalDisturbanceCodeViewMetadata : CodeViewMetadata
    {
        public NaturalDisturbanceCodeViewMetadata()
        {
            this.Label = "Select Natural Disturbance";
            this.DefaultCode = string.Empty;
            this.ToolTip = new TextToolTip("Select a natural disturbance.");
        }
    }
}
