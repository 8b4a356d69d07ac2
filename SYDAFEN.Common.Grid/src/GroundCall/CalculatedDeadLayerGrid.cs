/*
 * Binds a self-tracking grid view to a tracked collection of CalculatedLayerVm rows, with an empty
 * constructor and no members of its own.
 */
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class CalculatedDeadLayerGrid : SelfTrackingGridView<IdSelfTrackingCollection<CalculatedLayerVm>, CalculatedLayerVm>
    {
        public CalculatedDeadLayerGrid()
        {
        }
    }
}
