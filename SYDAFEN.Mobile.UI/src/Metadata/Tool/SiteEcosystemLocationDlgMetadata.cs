/*
 * Ties the shared SiteEcosystemLocationDlg dialog from SYDAFEN.Common.UI to
 * SiteEcosystemLocationDlgViewMetadata under the attribute's label, adding no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    [ViewMetadata(typeof(SYDAFEN.Common.UI.Dialogs.Domain.SiteEcosystemLocationDlg), "Site Ecosystem Location Dialog")]
    public class SiteEcosystemLocationDlgMetadata : SiteEcosystemLocationDlgViewMetadata
    {
    }
}
