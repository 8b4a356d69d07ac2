using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// The grid that the editable columns are laid out in.
    /// </summary>
    public class EditableDataGrid : DataGrid
    {
    }
}
