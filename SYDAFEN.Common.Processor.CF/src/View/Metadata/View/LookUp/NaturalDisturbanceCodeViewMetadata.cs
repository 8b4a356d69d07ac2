using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Metadata.LookUp;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    /// <summary>
    /// Code view metadata used to select a natural disturbance code.
    /// </summary>
    [LookupSourceAttribute("NaturalDisturbance")]
    public class NaturalDisturbanceCodeViewMetadata : CodeViewMetadata
    {
        /// <summary>
        /// Initializes a new instance of the NaturalDisturbanceCodeViewMetadata class.
        /// </summary>
        public NaturalDisturbanceCodeViewMetadata()
        {
            // DefaultCode is empty, so no natural disturbance is preselected; the attribute on the
            // class names the lookup source.
            Label = "Select Natural Disturbance";
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip("Select a natural disturbance.");
        }
    }
}
