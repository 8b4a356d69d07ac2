/*
 * Binds the walk-through list control to "Walk Thru List" through ViewMetadata; all of its
 * settings come from WalkThruVmListViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(CtrlWalkThruList), "Walk Thru List")]
    public class CtrlWalkThruListMetadata : WalkThruVmListViewMetadata
    {

    }
}
