/*
 * Marks the damage agent code picker with the DamageAgent lookup source and sets its title,
 * tooltip and a preset default code of "VT".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("DamageAgent")]
    public class DamageAgentCodeViewMetadata : CodeViewMetadata
    {
        public DamageAgentCodeViewMetadata()
        {
            Label = "Select Damage Agent";
            DefaultCode = "VT";
            this.ToolTip = new TextToolTip("Select a damage agent.");
        }
    }
}
