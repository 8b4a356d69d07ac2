/*
 * Paints and hit-tests a scrolling window of grid cells. Setting the view origin, through the
 * ViewOrigin setter, SetViewOrigin or Initialize, recomputes several things: the visible rows and
 * columns, the editable subset, and the flat ViewCells list. Painting and mouse handling then read
 * only ViewCells. Each row is colored once, when it first comes into view. Columns are bound to
 * the panel before base initialization, and Dispose releases the scroll-event subscription and the
 * editable cell list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.EventAggregator.Scrolling;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;

namespace SYDAFEN.Mobile.Grid.Panels
{
    public abstract class DataPanel : DataGridViewPanel
    {
        #region Constructors

        protected DataPanel()
        {
            // Mouse-down drives cell hit-testing; the wait cursor is resolved from the injector
            // once, at construction.
            MouseDown += OnMouseDown;
            _WaitCursor = Injector.Resolve<IWaitCursor>();
        }

        #endregion

        #region Public Properties

        protected DataGridViewCell CurrentCell
        {
            get { return DataGridView.CurrentCell; }
            set { DataGridView.CurrentCell = value; }
        }

        protected DataGridViewRow CurrentRow
        {
            get { return DataGridView.CurrentRow; }
        }

        public List<DataGridViewCell> EditableCells
        {
            // Created lazily, so callers never see null; Dispose nulls the field, and a later read
            // makes a fresh empty list.
            get { return _editableCells ?? (_editableCells = new List<DataGridViewCell>()); }
        }

        /// <summary>
        /// Both indexes are positions in DataGridView.Columns of the last and first editable
        /// column. They are rewritten on each origin recompute and tested by
        /// WithinEditableColumnsIndex.
        /// </summary>
        public int MaxEditableColumnIndex { get; set; }

        public int MinEditableColumnIndex { get; set; }

        protected IToolTipChange ToolTip
        {
            get { return _toolTip ?? (_toolTip = Injector.Resolve<IToolTipChange>()); }
        }

        public override DataGridViewCell ViewOrigin
        {
            get { return base.ViewOrigin; }
            set
            {
                // An inserting row forces a recompute even when the origin cell is unchanged, so
                // the new row enters the view lists.
                if (base.ViewOrigin != value || DataGridView.InsertingRow)
                {
                    InnerSetViewOrigin(value, DataGridView.InsertingRow);
                }
            }
        }

        #endregion

        #region Public Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // The scroll subscription and the editable cell list are released only on an explicit
            // dispose, not from a finalizer.
            if (disposing)
            {
                ((IPayloadEvent<ScrollEvent, ScrollPayload>)ScrollChange).Unsubscribe();
                if (_editableCells != null)
                {
                    _editableCells.Clear();
                    _editableCells = null;
                }
            }

            base.Dispose(disposing);
        }

        protected void DrawControlOutline(Point offset, DataGridViewCell cell, Graphics graphics, Color foreColor)
        {
            // The outline is inset 2 pixels from the offset and is 6 pixels smaller in each
            // dimension. For a 100x30 cell at (10,20), the rectangle is (12,22,94,24).
            graphics.DrawRectangle(DataGridView.ControlPens[foreColor], new Rectangle(offset.X + 2, offset.Y + 2, cell.Width - 6, cell.Height - 6));
        }

        protected override void DrawEmptyCell(Point offset, DataGridViewCell cell, Graphics graphics, Color foreColor, Color backColor)
        {
            base.DrawEmptyCell(offset, cell, graphics, foreColor, backColor);
            // TreeStanceButton and CodeButton cells get a frame only on non-empty rows, so blank
            // rows show no button outline.
            if (cell.OwningRow.IsEmpty == false)
            {
                if (cell.OwningColumn.ColumnType == ColumnType.TreeStanceButton || cell.OwningColumn.ColumnType == ColumnType.CodeButton)
                {
                    DrawControlOutline(offset, cell, graphics, foreColor);
                }
            }
        }

        public override void Initialize(DataGridView dataGridView, IList<DataGridViewColumn> columns)
        {
            // Every column is pointed at this panel before base initialization. When rows exist,
            // the origin is then placed at the first row's first column.
            columns.ForEach(column => column.DataPanel = this);
            base.Initialize(dataGridView, columns);

            if (Rows.Any())
            {
                ViewOrigin = Rows[0][Columns.First()];
            }
        }

        protected virtual void InnerSetViewOrigin(DataGridViewCell viewOrigin, bool force)
        {
            // With no rows, only a repaint happens. Otherwise, an unchanged origin does nothing
            // unless forced.
            if (Rows.Any())
            {
                if (force || viewOrigin != base.ViewOrigin)
                {
                    base.ViewOrigin = viewOrigin;

                    // Columns start at the origin's column and continue while their left edge,
                    // measured from the origin's X, lies within the client width. With origin X
                    // 100 and width 240, columns up to X 340 are kept, so the last one may be cut
                    // off.
                    ViewColumns = Columns.SkipWhile(col => col.PanelColumnIndex != ViewOrigin.PanelColumnIndex)
                        .TakeWhile(col => col.X - ViewOrigin.X <= ClientSize.Width)
                        .ToList();
                    MaxViewColumIndex = ViewColumns.Last().Index;
                    MinViewColumIndex = ViewColumns.First().Index;

                    // Rows start at the origin's row, and at most ViewRowCount of them are taken.
                    ViewRows = Rows.SkipWhile(row => row.Index != ViewOrigin.RowIndex)
                        .Take(ViewRowCount)
                        .ToList();

                    // ColorRow runs once per row, the first time the row enters the view; after
                    // that the Initialized flag skips it.
                    ViewRows.Where(row => row.Initialized == false).ForEach(row =>
                        {
                            DataGridView.ColorRow(row.Index);
                            row.Initialized = true;
                        });

                    FirstViewRow = ViewRows.FirstOrDefault();
                    ViewColumnCount = ViewColumns.Count;

                    // The last visible column is treated as clipped and dropped from editing; a
                    // lone visible column stays editable.
                    EditableColumns = ViewColumns.Take(ViewColumnCount - 1).ToList();
                    if (ViewColumns.Count == 1)
                    {
                        EditableColumns = ViewColumns.ToList();
                    }

                    var last = ViewColumns.Last();
                    // A last column that fits wholly inside the client width is editable after
                    // all. A single column is already in the list and is not added again.
                    if (EditableColumns.Contains(last) == false && last.Width + last.ViewX <= ClientSize.Width)
                    {
                        EditableColumns.Add(last);
                    }

                    EditableColumnCount = EditableColumns.Count;

                    MaxEditableColumnIndex = DataGridView.Columns.IndexOf(col => col == EditableColumns.Last());
                    MinEditableColumnIndex = DataGridView.Columns.IndexOf(col => col == EditableColumns.First());

                    // ViewCells is rebuilt from scratch, row by row, from each visible row's cells
                    // in the view columns.
                    ViewCells.Clear();
                    ViewRows.ForEach(visibleRow =>
                        {
                            var visibleCells = visibleRow.GetRowVisibleCells(ViewColumns);
                            ViewCells.AddRange(visibleCells);
                        });

                    // The current cell's editing control stays visible only while the cell is
                    // still editable under the new view.
                    var hasSelectedCell = CurrentCell != null && CurrentCell.Control != null;
                    if (hasSelectedCell)
                    {
                        CurrentCell.Control.Visible = CurrentCell.IsEditable;
                    }

                    // Only last column is not editable
                    EditableCells.Clear();

                    // When every view column is editable, all view cells are editable. Otherwise,
                    // cells in the highest column index among the view cells are left out.
                    if (EditableColumns.Count == ViewColumns.Count)
                    {
                        // All columns are editable
                        EditableCells.AddRange(ViewCells);
                    }
                    else
                    {
                        var nonEditableColIndex = ViewCells.Max(cell => cell.ColumnIndex);
                        EditableCells.AddRange(ViewCells.Where(cell => cell.ColumnIndex != nonEditableColIndex));
                    }

                    if (hasSelectedCell)
                    {
                        if (CurrentCell.IsEditable)
                        {
                            // An editable current cell has its control moved to follow the scroll,
                            // using the column's alignment.
                            CurrentCell.SetControlLocation(CurrentCell.OwningColumn.Alignment);
                        }
                        else
                        {
                            CurrentCell.Control.Visible = false;
                        }
                    }

                    // Every recompute ends in a repaint of the whole panel.
                    Invalidate();
                }
            }
            else
            {
                Invalidate();
            }
        }

        protected virtual void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (ViewCells != null)
            {
                DataGridViewCell cell;
                var point = new Point(e.X, e.Y);
                // SingleOrDefault requires that at most one view cell's bounds contain the tap
                // point. The row-above check casts that row's bound item to ISelfTracking.
                cell = ViewCells.SingleOrDefault(c => c.ViewBounds.Contains(point));
                if (cell != null)
                {
                    // A tap on an unbound row is refused while the row above is still unbound or
                    // a placeholder. The grid therefore grows one filled row at a time. Row 0 is
                    // never blocked.
                    if (cell.OwningRow.DataBoundItem == null && cell.RowIndex > 0 &&
                        (DataGridView.Rows[cell.RowIndex - 1].DataBoundItem == null ||
                         ((ISelfTracking)DataGridView.Rows[cell.RowIndex - 1].DataBoundItem).IsPlaceHolder))
                    {
                        ToolTip.Set("Edit the row above before adding another", ErrorType.Warning);
                        return;
                    }

                    // An accepted tap is forwarded to the cell's own click handler, with its
                    // column and row index.
                    cell.OnClick(new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex));
                }
            }
        }

        protected override void PaintCell(DataGridViewCell cell, System.Windows.Forms.PaintEventArgs e)
        {
            // Colors are chosen in priority order. A cell with the error back color keeps its
            // style. The current cell gets the selected theme, which is also pushed to the
            // column's control. In an editable grid, a read-only cell in an editable row gets
            // disabled colors, and any other cell on the current row gets focus colors.
            var foreColor = cell.Style.ForeColor;
            var backColor = cell.Style.BackColor;

            if (backColor != Theme.ErrorBackColor)
            {
                if (cell == DataGridView.CurrentCell)
                {
                    backColor = Theme.SelectedBackColor;
                    foreColor = Theme.SelectedForeColor;

                    var control = cell.OwningColumn.Control;
                    if (control != null)
                    {
                        control.BackColor = Theme.SelectedBackColor;
                        control.ForeColor = Theme.SelectedForeColor;
                    }
                }
                else if (DataGridView.ReadOnly == false)
                {
                    if (cell.ReadOnly && cell.OwningRow.ReadOnly == false)
                    {
                        backColor = Theme.DisabledBackColor;
                        foreColor = Theme.DisabledForeColor;
                    }
                    else if (cell.RowIndex == DataGridView.CurrentRowIndex)
                    {
                        backColor = Theme.FocusBackColor;
                        foreColor = Theme.FocusForeColor;
                    }
                }
            }

            // A CellPainting handler may set CellPaintingHandled. For cells off the current row,
            // the style colors are then restored and the flag is cleared; on the current row, the
            // flag is left set.
            DataGridView.RaiseCellPainting(cell, e.Graphics);
            if (DataGridView.CellPaintingHandled)
            {
                if (cell.RowIndex != DataGridView.CurrentRowIndex)
                {
                    backColor = cell.Style.BackColor;
                    foreColor = cell.Style.ForeColor;

                    DataGridView.CellPaintingHandled = false;
                }
            }

            var point = cell.ViewLocation();
            DrawEmptyCell(point, cell, e.Graphics, foreColor, backColor);
            // Button cells center their text, while other cells use the alignment from the column
            // metadata.
            cell.DrawString(point, e.Graphics, foreColor, cell is BaseButtonCell ? System.Windows.Forms.HorizontalAlignment.Center : cell.OwningColumn.Metadata.Alignment);
        }

        public void SetViewOrigin(DataGridViewCell viewOrigin, bool force)
        {
            // A forced call skips the setter's unchanged-origin check and recomputes directly; an
            // unforced call goes through the setter.
            if (force)
            {
                InnerSetViewOrigin(viewOrigin, force);
            }
            else
            {
                ViewOrigin = viewOrigin;
            }
        }

        public bool WithinEditableColumnsIndex(int columnIndex)
        {
            // The range is inclusive at both ends, so with min 2 and max 5, indexes 2 through 5
            // pass.
            return MinEditableColumnIndex <= columnIndex && columnIndex <= MaxEditableColumnIndex;
        }

        #endregion

        #endregion

        #region Private Methods

        #region Event Handlers

        protected override void PaintPanel(System.Windows.Forms.PaintEventArgs e)
        {
            // Only cells whose view bounds intersect the clip rectangle are repainted.
            foreach (var item in ViewCells.Where(cell => e.ClipRectangle.IntersectsWith(cell.ViewBounds)))
            {
                PaintCell(item, e);
            }
        }

        #endregion

        #endregion

        #region Fields

        protected IWaitCursor _WaitCursor;
        private List<DataGridViewCell> _editableCells;
        private IToolTipChange _toolTip;

        #endregion
    }
}
