/*
 * Binds a grid view with metadata support to a notifiable collection of FloatObject items.
 */
using SYDAFEN.Common.Domain.ViewModel.Utility;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.Core
{
    public class FloatGrid : MetadataGridView<NotifiableCollection<FloatObject>, FloatObject>
    {
    }
}
