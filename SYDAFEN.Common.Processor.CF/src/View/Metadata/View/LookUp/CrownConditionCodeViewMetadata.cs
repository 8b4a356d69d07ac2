/*
 * Marks the crown condition code picker with the CrownCondition lookup source and sets its title,
 * tooltip and a preset default code of "1".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("CrownCondition")]
    public class CrownConditionCodeViewMetadata : CodeViewMetadata
    {
        public CrownConditionCodeViewMetadata()
        {
            Label = "Select Crown Condition";
            DefaultCode = "1";
            this.ToolTip = new TextToolTip("Select a crown condition.");
        }
    }
}
