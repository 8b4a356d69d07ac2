/*
 * Registers FormSiteNavigation under the name "Site Navigation", with the metadata it inherits
 * unchanged from SiteNavigationVmViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(FormSiteNavigation), "Site Navigation")]
    public class FormSiteNavigationMetadata : SiteNavigationVmViewMetadata
    {
    }
}
