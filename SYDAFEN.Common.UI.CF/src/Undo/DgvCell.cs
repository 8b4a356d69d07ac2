/*
 * A mutable pair of column and row indexes that locates one cell, with no range checks.
 */
namespace SYDAFEN.Common.UI.Undo
{
    public class DgvCell
    {
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
    }
}
