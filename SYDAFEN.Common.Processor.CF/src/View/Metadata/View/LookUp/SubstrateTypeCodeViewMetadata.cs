/*
 * Supplies the view metadata for the lookup that the LookupSource attribute ties to SubstrateType:
 * a fixed prompt label, a tooltip and a default code of "1".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SubstrateType")]
    public class SubstrateTypeCodeViewMetadata : CodeViewMetadata
    {
        #region  Constructors & Destructor.
        public SubstrateTypeCodeViewMetadata()
        {
            Label = "Select Substrate Type";
            DefaultCode = "1";
            ToolTip = new TextToolTip("Select a Substrate Type.");
        }
        #endregion
    }
}
