/*
 * Grid view typed to show LeadingSpeciesVm rows from an IdSelfTrackingCollection. It adds no
 * members of its own.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Mobile.UI.Dialogs.Tool
{
    public class LeadingSpeciesVmGrid : SelfTrackingGridView<IdSelfTrackingCollection<LeadingSpeciesVm>, LeadingSpeciesVm>
    {
    }
}
