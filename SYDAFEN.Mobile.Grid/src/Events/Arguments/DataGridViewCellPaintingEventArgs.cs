/*
 * Carries what a cell-paint handler needs: the grid, drawing surface, bounds, row and column,
 * value, style and which parts to paint. The inherited Handled flag starts false, and a handler
 * can set it to tell the grid that painting was taken over.
 */
using System.Drawing;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Enums;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    public class DataGridViewCellPaintingEventArgs : HandledEventArgs
    {
        /// <summary>
        /// Reads bounds, indexes, value and style from the cell once, at construction. Later
        /// changes to those cell properties are not reflected in this object.
        /// </summary>
        public DataGridViewCellPaintingEventArgs(DataGridView dataGridView, DataGridViewCell cell, Graphics graphics, DataGridViewPaintParts paintParts)
            : this(dataGridView, graphics, cell.CellBounds, cell.RowIndex, cell.ColumnIndex, cell.Value, cell.Style, paintParts)
        {
        }

        /// <summary>
        /// Defaults to painting every part.
        /// </summary>
        public DataGridViewCellPaintingEventArgs(DataGridView dataGridView, DataGridViewCell cell, Graphics graphics)
            : this(dataGridView, cell, graphics, DataGridViewPaintParts.All)
        {
        }

        /// <summary>
        /// Implicitly calls the protected parameterless base constructor, so Handled starts false.
        /// </summary>
        public DataGridViewCellPaintingEventArgs(DataGridView dataGridView, Graphics graphics, Rectangle cellBounds, int rowIndex, int columnIndex, object value, DataGridViewCellStyle cellStyle, DataGridViewPaintParts paintParts)
        {
            DataGridView = dataGridView;
            Graphics = graphics;
            CellBounds = cellBounds;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            Value = value;
            CellStyle = cellStyle;
            PaintParts = paintParts;
        }

        public Rectangle CellBounds { get; set; }

        public DataGridViewCellStyle CellStyle { get; set; }
        public int ColumnIndex { get; set; }
        public DataGridView DataGridView { get; set; }
        public Graphics Graphics { get; set; }
        public DataGridViewPaintParts PaintParts { get; set; }
        public int RowIndex { get; set; }
        public object Value { get; set; }
    }
}
