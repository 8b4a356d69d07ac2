/*
 * Sets up the code picker for the TreeSpecies lookup with its label, a default code of "S" and a
 * tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("TreeSpecies")]
    public class TreeSpeciesCodeViewMetadata : CodeViewMetadata
    {
        public TreeSpeciesCodeViewMetadata() : base()
        {
            Label = "Select Tree Species";
            DefaultCode = "S";
            ToolTip = new TextToolTip("Select a tree species.");
        }
    }
}
