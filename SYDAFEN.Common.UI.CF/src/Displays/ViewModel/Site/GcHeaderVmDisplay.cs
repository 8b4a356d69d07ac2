/*
 * Display for GcHeaderNavVm that adds no formatting of its own. Its full name comes from
 * SiteDisplay as "Site <identifier>, <base name>".
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
    public class GcHeaderVmDisplay : SiteDisplay<GcHeaderNavVm>
    {
        /// <summary>
        /// Passes the metadata provider straight to the base class.
        /// </summary>
        public GcHeaderVmDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }
    }
}
