using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Mobile.UI.Grids.Core
{
    /// <summary>
    /// The cell a jump lands on (FormTreeListBase.JumpWithPaging): the given cell when it can be edited,
    /// else the first editable cell after it in the same row, else the given cell.
    /// </summary>
    internal static class DataGridViewExtensions
    {
        public static DataGridViewCell GetNextBestCell(this DataGridView dgv, DataGridViewCell cell)
        {
            if (cell == null || cell.IsEditable)
            {
                return cell;
            }

            for (var column = cell.ColumnIndex + 1; column < dgv.Columns.Count; column++)
            {
                var next = dgv[column, cell.RowIndex];
                if (next != null && next.IsEditable)
                {
                    return next;
                }
            }

            return cell;
        }
    }
}
