/*
 * Defines the picker view for codes from the TreeLossIndicator lookup source, named in the
 * attribute, with its prompt, tooltip and D as the preset default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSourceAttribute("TreeLossIndicator")]
    public class TreeLossIndicatorCodeViewMetadata : CodeViewMetadata
    {
        public TreeLossIndicatorCodeViewMetadata()
        {
            Label = "Select Tree Loss Indicator";
            DefaultCode = "D";
            ToolTip = new TextToolTip("Select a tree loss indicator.");
        }
    }
}
