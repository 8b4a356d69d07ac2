/*
 * Declares an internal grid type that adds nothing to DataGridBase.
 */
using SYDAFEN.Common.UI.Grid.Core;

namespace SYDAFEN.Mobile.UI.Grids.Core
{
    class MetadataDataGrid : DataGridBase
    {
    }
}
