/*
 * Metadata grid view over a notifiable collection of FloatObject rows; adds no behavior.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.ViewModel.Utility;
using SYDAFEN.Common.Utility.Containers;

namespace SYDAFEN.Common.Grid.Core
{
    public class FloatGrid : MetadataGridView<NotifiableCollection<FloatObject>, FloatObject>
    {
	}
}
