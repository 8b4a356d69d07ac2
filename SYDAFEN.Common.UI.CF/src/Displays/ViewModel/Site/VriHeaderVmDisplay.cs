/*
 * Display for the VRI header view model that adds nothing of its own and takes all of its naming
 * from SiteDisplay.
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
    public class VriHeaderVmDisplay : SiteDisplay<VriHeaderVm>
    {
        public VriHeaderVmDisplay(IClassMetadataProvider classMetadataProvider)
                : base(classMetadataProvider)
        {
        }
    }
}
