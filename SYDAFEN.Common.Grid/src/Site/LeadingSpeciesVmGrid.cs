/*
 * Binds a self-tracking grid view to a tracked collection of LeadingSpeciesVm rows, adding no
 * members of its own.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Grid.Site
{
    public class LeadingSpeciesVmGrid : SelfTrackingGridView<SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<LeadingSpeciesVm>, LeadingSpeciesVm>
    {
    }
}
