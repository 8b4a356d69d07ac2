/*
 * Defines the basal diameter class lookup field, bound to the "BasalDiameterClass" code set, with
 * its prompt label and tooltip; the constructor preselects code "2" rather than "1".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("BasalDiameterClass")]
    public class BasalDiameterClassCodeViewMetadata : CodeViewMetadata
    {
        public BasalDiameterClassCodeViewMetadata()
        {
            this.Label = "Select Basal Diameter Class";
            this.DefaultCode = "2";
            this.ToolTip = new TextToolTip("Select a basal diameter class.");
        }
    }
}
