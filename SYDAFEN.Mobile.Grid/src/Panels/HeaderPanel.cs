/*
 * Header row of the grid: it keeps the list of column header cells that fit on screen from the
 * current view origin and paints them. Setting ViewOrigin rebuilds ViewColumns, ViewColumnCount
 * and ViewCells, then invalidates the panel to trigger a repaint. Initialize must run first with a
 * non-empty column list, because it sets the origin to the first column's header cell. Painting
 * walks ViewCells in order and calls the grid's cell-painting hook for each cell that lies in the
 * clip area.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Core;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;
using DataGridViewCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewCell;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;


namespace SYDAFEN.Mobile.Grid.Panels
{
    public class HeaderPanel : DataGridViewPanel
    {
        public override DataGridViewCell ViewOrigin
        {
            get { return base.ViewOrigin; }
            set
            {
                // An unchanged origin skips the rebuild and repaint.
                if (ViewOrigin == value) return;

                base.ViewOrigin = value;

                // Clearing first keeps header cells from the previous origin out of the list.
                ViewCells.Clear();

                // Both queries are lazy and read the new ViewOrigin only when they are enumerated
                // below.
                var beforeViewColumns = Columns
                    .SkipWhile(col => col.PanelColumnIndex != ViewOrigin.PanelColumnIndex);

                var afterViewColumns = Columns
                    .SkipWhile(col => col.PanelColumnIndex != ViewOrigin.PanelColumnIndex);

                // A column is kept while its left edge lies within one client width of the origin.
                // For example, with origin X 100 and width 320, columns starting at X up to 420
                // are kept, including a partly visible last column.
                ViewColumns = afterViewColumns
                    .TakeWhile(col => col.X - ViewOrigin.X <= ClientSize.Width)
                    .ToList();

                ViewColumnCount = ViewColumns.Count;

                ViewCells.AddRange(beforeViewColumns
                    .TakeWhile(col => col.X - ViewOrigin.X <= ClientSize.Width)
                    .Select(col => col.HeaderCell)
                    .Cast<DataGridViewCell>()
                    );
                

                Invalidate();

            }
        }

        public override void Initialize(DataGridView dataGridView, IList<DataGridViewColumn> columns)
        {
            base.Initialize(dataGridView, columns);
            // First throws if the column list is empty.
            this.ViewOrigin = this.Columns.First().HeaderCell;
        }


        

        protected override void PaintCell(DataGridViewCell cell, PaintEventArgs e)
        {
            // Cells outside the area being repainted are skipped entirely.
            if (e.ClipRectangle.IntersectsWith(cell.ViewBounds))
            {
                Color backColor;
                Color foreColor;

                // A read-only grid uses the theme back color and the column's fore color instead
                // of the cell style.
                if (DataGridView.ReadOnly)
                {
                    backColor = Theme.ReadOnlyBackColor;
                    foreColor = cell.OwningColumn.ForeColor;
                }
                else
                {
                    backColor = cell.Style.BackColor;
                    foreColor = cell.Style.ForeColor;
                }

                 DataGridView.RaiseCellPainting(cell, e.Graphics);

                // If a handler took over painting on an editable grid, the colors are read again
                // from the cell style, which the handler may have changed. The flag is then reset
                // so the next cell starts unhandled.
                if (DataGridView.CellPaintingHandled && !DataGridView.ReadOnly)
                {
                    backColor = cell.Style.BackColor;
                    foreColor = cell.Style.ForeColor;
                    DataGridView.CellPaintingHandled = false;
                }

                Point cPoint = cell.ViewLocation();

                DrawEmptyCell(cPoint, cell, e.Graphics, foreColor, backColor);

                cell.DrawString(cPoint, e.Graphics, foreColor, cell.Style.Alignment);

                // Editable columns with a tool get a marker strip that starts 3 pixels above the
                // cell's bottom edge. For a cell 20 high, it starts 17 pixels down.
                if (cell.OwningColumn.HasTool && !DataGridView.ReadOnly)
                {
                    e.Graphics.FillRectangle(
                        DataGridView.BackgroundBrushes[Theme.ToolOwnerBackColor],
                        new Rectangle(
                            cPoint.X,
                            cPoint.Y + cell.Height - 1 - 2,
                            cell.Width - 1,
                            cell.Height - 1
                            )
                        );
                }
            }
        }

        protected override void PaintPanel(PaintEventArgs e)
        {
            ViewCells.ForEach(cell => PaintCell(cell, e));
        }



    }
}
