/*
 * Binds the site tree control to the name "Sample Tree"; all of its settings come from
 * SiteTreeViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;

namespace SYDAFEN.BaseStation.UI.Metadata.TreeDetail
{
    [ViewMetadata(typeof(CtrlSiteTree), "Sample Tree")]
    public class CtrlSiteTreeMetadata : SiteTreeViewMetadata
    {

    }


}
