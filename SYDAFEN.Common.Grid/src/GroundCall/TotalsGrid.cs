/*
 * Grid of TotalsVm rows in a self-tracking collection; it adds nothing to its base grid view.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class TotalsGrid : SelfTrackingGridView<IdSelfTrackingCollection<TotalsVm>, TotalsVm>
    {
    }
}
