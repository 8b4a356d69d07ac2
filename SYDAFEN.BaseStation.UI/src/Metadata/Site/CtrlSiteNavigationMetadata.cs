/*
 * Binds the site navigation control to the name "Site Navigation" through ViewMetadata; all of its
 * settings come from SiteNavigationVmViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.BaseStation.UI.Controls.Site;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(CtrlSiteNavigation), "Site Navigation")]
    public class CtrlSiteNavigationMetadata : SiteNavigationVmViewMetadata
    {
    }
}
