/*
 * Gives succession history records the naming already defined by SiteDisplay, adding nothing
 * beyond passing the metadata provider to its constructor.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SuccessionAdditionalDisplay : SiteDisplay<SuccessionHistory>
    {
        public SuccessionAdditionalDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }
    }
}
