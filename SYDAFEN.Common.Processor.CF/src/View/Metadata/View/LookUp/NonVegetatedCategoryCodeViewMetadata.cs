/*
 * Marks the non-vegetated category code picker with the NonVegetatedCategory lookup source and
 * sets its title and tooltip, leaving the default code null rather than empty.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("NonVegetatedCategory")]
    public class NonVegetatedCategoryCodeViewMetadata : CodeViewMetadata
    {
        public NonVegetatedCategoryCodeViewMetadata()
        {
            Label = "Select Non-Vegetated Category";
            DefaultCode = null;
            this.ToolTip = new TextToolTip("Select a non-vegetated category.");
        }
    }
}
