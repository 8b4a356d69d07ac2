/*
 * Sets up the code picker for the DecayClass lookup with its label, a default code of "1" and a
 * tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("DecayClass")]
    public class DecayClassCodeViewMetadata : CodeViewMetadata
    {
        public DecayClassCodeViewMetadata() : base()
        {
            Label = "Select Decay Class";
            DefaultCode = "1";
            ToolTip = new TextToolTip("Select a decay class.");
        }
    }
}
