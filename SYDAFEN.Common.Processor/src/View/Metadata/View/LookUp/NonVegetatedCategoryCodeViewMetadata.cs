/*
 * Defines the non-vegetated category lookup field for the "NonVegetatedCategory" code set; its
 * default code is set to null, unlike the empty-string defaults some sibling classes use.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("NonVegetatedCategory")]
    public class NonVegetatedCategoryCodeViewMetadata : CodeViewMetadata
    {
        public NonVegetatedCategoryCodeViewMetadata()
        {
            this.Label = "Select Non-Vegetated Category";
            this.DefaultCode = null;
            this.ToolTip = new TextToolTip("Select a non-vegetated category.");
        }
    }
}
