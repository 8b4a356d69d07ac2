/*
 * Binds a self-tracking grid view to an Id-tracked collection of TotalsVm rows.
 */
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class TotalsGrid : SelfTrackingGridView<IdSelfTrackingCollection<TotalsVm>, TotalsVm>
    {
    }
}
