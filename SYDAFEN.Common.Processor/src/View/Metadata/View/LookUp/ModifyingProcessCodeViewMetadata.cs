/*
 * Defines the modifying process lookup field, tied by its LookupSource attribute to the
 * "ModifyingProcess" code set, with its prompt label, tooltip text and default code "N".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("ModifyingProcess")]
    public class ModifyingProcessCodeViewMetadata : CodeViewMetadata
    {
        public ModifyingProcessCodeViewMetadata()
        {
            this.Label = "Select Modifying Process";
            this.DefaultCode = "N";
            this.ToolTip = new TextToolTip("Select a modifying process.");
        }
    }
}
