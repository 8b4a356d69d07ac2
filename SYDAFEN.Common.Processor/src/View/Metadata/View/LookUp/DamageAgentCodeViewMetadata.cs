/*
 * Defines the damage agent lookup field, tied by its LookupSource attribute to the "DamageAgent"
 * code set, with its label, tooltip text and the two-letter default "VT".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("DamageAgent")]
    public class DamageAgentCodeViewMetadata : CodeViewMetadata
    {
        public DamageAgentCodeViewMetadata()
        {
            this.Label = "Select Damage Agent";
            this.DefaultCode = "VT";
            this.ToolTip = new TextToolTip("Select a damage agent.");
        }
    }
}
