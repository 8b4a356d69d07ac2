/*
 * Self-tracking grid view over calculated layer view models, adding nothing to the base grid.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class CalculatedDeadLayerGrid : SelfTrackingGridView<IdSelfTrackingCollection<CalculatedLayerVm>, CalculatedLayerVm>
    {
    }
}
