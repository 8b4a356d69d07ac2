/*
 * Configures the picker for herb cover type codes, tagged with the HerbCoverType lookup source,
 * defaulting to code HE, with a select label and a fixed text tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Io;
using SYDAFEN.Common.Utility.ExtentionMethods;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("HerbCoverType")]
    public class HerbCoverTypeCodeViewMetadata : CodeViewMetadata
    {
        public HerbCoverTypeCodeViewMetadata()
        {
            Label = "Select Herb Cover Type";
            DefaultCode = "HE";
            ToolTip = new TextToolTip("Select a herb cover type.");
        }
    }
}
