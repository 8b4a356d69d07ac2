using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    /// <summary>
    /// Represents a vegetative species code view.
    /// </summary>
    [LookupSource("VegetativeSpecies")]
    public class VegetativeSpeciesCodeViewMetadata : CodeViewMetadata
    {
        /// <summary>
        /// Initializes an instance of <see cref="VegetativeSpeciesCodeViewMetadata" />.
        /// </summary>
        public VegetativeSpeciesCodeViewMetadata()
            : base()
        {
            Label = "Select Vegetative Species";
            // The default code is set explicitly here rather than left to the base constructor.
            DefaultCode = string.Empty;

            // The tooltip is fixed and does not depend on any selection.
            ToolTip = new TextToolTip("Select a vegetative species.");
        }
    }
}
