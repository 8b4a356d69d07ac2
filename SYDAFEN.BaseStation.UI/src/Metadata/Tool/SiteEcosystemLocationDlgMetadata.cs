/*
 * Binds the site ecosystem location dialog, taken from Common.UI.Dialogs.Domain, to its name; all
 * of its settings come from SiteEcosystemLocationDlgViewMetadata.
 */
using SYDAFEN.Common.UI.Dialogs.Domain;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(SiteEcosystemLocationDlg), "Site Ecosystem Location Dialog")]
    public class SiteEcosystemLocationDlgMetadata : SiteEcosystemLocationDlgViewMetadata
    {
    }
}
