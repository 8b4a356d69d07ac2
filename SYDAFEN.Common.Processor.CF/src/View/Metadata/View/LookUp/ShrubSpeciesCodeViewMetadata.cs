using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    /// <summary>
    /// Represents a shrub species code view.
    /// </summary>
    [LookupSource("ShrubSpecies")]
    public class ShrubSpeciesCodeViewMetadata : CodeViewMetadata
    {
        /// <summary>
        /// Initializes an instance of <see cref="ShrubSpeciesCodeViewMetadata" />.
        /// </summary>
        public ShrubSpeciesCodeViewMetadata()
            : base()
        {
            Label = "Select Shrub Species";
            // The default code is set explicitly here rather than left to the base constructor.
            DefaultCode = string.Empty;

            // The tooltip is fixed and does not depend on any selection.
            ToolTip = new TextToolTip("Select shrub species.");
        }
    }
}
