/*
 * Defines the crown condition lookup field, tied by its LookupSource attribute to the
 * "CrownCondition" code set, giving its prompt label, tooltip text and default code "1".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("CrownCondition")]
    public class CrownConditionCodeViewMetadata : CodeViewMetadata
    {
        public CrownConditionCodeViewMetadata()
        {
            this.Label = "Select Crown Condition";
            this.DefaultCode = "1";
            this.ToolTip = new TextToolTip("Select a crown condition.");
        }
    }
}
