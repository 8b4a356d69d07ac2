/*
 * Builds a grid control directly on Control, with its own column and row collections, current-cell
 * tracking, keyboard moves, scrolling and editing. LayoutPanels sizes the panels and scroll bars
 * from the column widths, row count and client size. RefreshView then sets the row and column each
 * data panel starts from. Scroll bar value changes go through PublishScroll to the panels, except
 * while _layingOut is set. Every change of current cell goes through SetCurrentCell, which leaves
 * the old cell, scrolls, enters the new one and raises the row and cell events in a fixed order.
 * CommitEdit writes the editor through its bindings, and GetProxy reads values back from the bound
 * item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Enums;
using SYDAFEN.Mobile.Grid.EventAggregator.Scrolling;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Panels;
using SYDAFEN.Mobile.Grid.Row;
using SYDAFEN.Mobile.Grid.Scrollbars;
using DataGridViewCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewCell;
using DataGridViewCellStyle = SYDAFEN.Mobile.Grid.Cells.DataGridViewCellStyle;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;
using DataGridViewRow = SYDAFEN.Mobile.Grid.Row.DataGridViewRow;
using DataGridViewColumnCollection = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumnCollection;
using DataGridViewRowCollection = SYDAFEN.Mobile.Grid.Row.DataGridViewRowCollection;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;
using DataGridViewCellPaintingEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellPaintingEventArgs;
using DataGridViewCellValidatingEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellValidatingEventArgs;
using DataGridViewEditingControlShowingEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewEditingControlShowingEventArgs;
using DataGridViewRowsAddedEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsAddedEventArgs;
using DataGridViewRowsRemovedEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsRemovedEventArgs;
using DataGridViewAutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode;
using DataGridViewDataErrorContexts = SYDAFEN.Mobile.Grid.Enums.DataGridViewDataErrorContexts;

namespace SYDAFEN.Mobile.Grid.Core
{
    /// <summary>
    /// The handheld's owner-drawn grid: two header panels and two data panels (frozen columns on the
    /// left, scrolling columns on the right) with scroll bars. Scroll bar moves are handed to the
    /// grid's own data panels only, not to a closed dialog's grid of the same name; the current
    /// cell's column control is the editor, placed over the cell.
    /// </summary>
    public class DataGridView : Control, ISupportInitialize, IUndoable, IMetadataGridView
    {
        /// <summary>
        /// Made in the constructor, because the collection is given the grid itself.
        /// </summary>
        private readonly DataGridViewColumnCollection _columns;
        private readonly DataGridViewRowCollection _rows = new DataGridViewRowCollection();
        /// <summary>
        /// Changed only through SetCurrentCell, apart from being cleared on dispose, so every
        /// change raises the leave and enter events.
        /// </summary>
        private DataGridViewCell _currentCell;
        private IUndo _undo;
        /// <summary>
        /// This field and the two pens below are made on first read by their properties; a value
        /// set from outside replaces the default.
        /// </summary>
        private StringFormat _stringFormat;
        private Pen _borderPen, _dividerPen;
        /// <summary>
        /// LayoutPanels divides by this value to get the rows in view, so it must not be zero.
        /// </summary>
        private int _rowHeight = Theme.GRID_ROW_HEIGHT;
        /// <summary>
        /// Set while LayoutPanels or RefreshView moves the scroll bars. PublishScroll then ignores
        /// their value changes, and LayoutPanels returns at once instead of running inside itself.
        /// </summary>
        private bool _layingOut;

        public DataGridView()
        {
            _columns = new DataGridViewColumnCollection(this);
            ScrollBars = ScrollBars.Both;
            // Both bars start hidden; LayoutPanels decides whether each one is shown.
            VerticalScrollBar = new VerticalScrollBar(this) { Visible = false };
            HorizontalScrollBar = new HorizontalScrollBar(this) { Visible = false };
            // A value change on either bar becomes a scroll payload for the data panels, built in
            // PublishScroll.
            VerticalScrollBar.ValueChanged += (s, e) => PublishScroll(false, VerticalScrollBar.Value);
            HorizontalScrollBar.ValueChanged += (s, e) => PublishScroll(true, HorizontalScrollBar.Value);
            Controls.Add(VerticalScrollBar);
            Controls.Add(HorizontalScrollBar);
            KeyDown += OnKeyDown;
            KeyUp += OnKeyUp;
            // A resize lays the panels out again, which can show or hide a scroll bar.
            Resize += (s, e) => LayoutPanels();
        }

        #region Events

        public event EventHandler<DataGridViewCellEventArgs> CellClick;
        public event EventHandler<DataGridViewCellEventArgs> CellEnter;
        public event EventHandler<DataGridViewCellEventArgs> CellLeave;
        public event EventHandler<DataGridViewCellPaintingEventArgs> CellPainting;
        public event EventHandler<DataGridViewCellValidatingEventArgs> CellValidating;
        public event EventHandler<DataGridViewCellEventArgs> CellValueChanged;
        public event EventHandler CurrentCellChanged;
        public event EventHandler<DataGridViewEditingControlShowingEventArgs> EditingControlShowing;
        public event EventHandler<DataGridViewCellEventArgs> RowEnter;
        public event EventHandler<DataGridViewCellEventArgs> RowLeave;
        public event EventHandler<DataGridViewRowsAddedEventArgs> RowsAdded;
        public event EventHandler<DataGridViewRowsRemovedEventArgs> RowsRemoved;

        #endregion

        #region Properties

        public bool AllowUserToAddRows { get; set; }

        public bool AllowUserToDeleteRows { get; set; }

        public bool AutoGenerateColumns { get; set; }

        public DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }

        public Color BackgroundColor { get; set; }

        /// <summary>
        /// One brush per colour, made on first use and kept for the grid's lifetime (see
        /// ColorCache).
        /// </summary>
        public ColorCache<SolidBrush> BackgroundBrushes { get; } = new ColorCache<SolidBrush>(color => new SolidBrush(color));

        public Pen BorderPen
        {
            get { return _borderPen ?? (_borderPen = new Pen(Color.DarkGray)); }
            set { _borderPen = value; }
        }

        /// <summary>
        /// RaiseCellPainting copies the handler's Handled flag here. With no handler attached, the
        /// flag keeps its last value.
        /// </summary>
        public bool CellPaintingHandled { get; set; }

        public bool ContextMenuShowing { get; set; }

        public int ColumnCount
        {
            get { return Columns.Count; }
        }

        public DataGridViewCellStyle ColumnHeadersDefaultCellStyle { get; set; }

        public int ColumnHeadersHeight { get; set; }

        public DataGridViewColumnCollection Columns
        {
            get { return _columns; }
        }

        public ColorCache<Pen> ControlPens { get; } = new ColorCache<Pen>(color => new Pen(color));

        /// <summary>
        /// Row the editing control is showing on, or -1.
        /// </summary>
        public int ControlRowIndex
        {
            get { return EditingControl != null ? CurrentRowIndex : -1; }
        }

        public virtual DataGridViewCell CurrentCell
        {
            get { return _currentCell; }
            // Setting the property goes through SetCurrentCell with no mouse flag and no action,
            // so the same events fire as for a keyboard move.
            set { SetCurrentCell(value, false, null); }
        }

        public DataGridViewRow CurrentRow
        {
            get { return _currentCell == null ? null : _currentCell.OwningRow; }
        }

        public int CurrentRowIndex
        {
            get { return CurrentRow == null ? -1 : CurrentRow.Index; }
        }

        public Pen DividerPen
        {
            get { return _dividerPen ?? (_dividerPen = new Pen(Theme.ForeColor, 2)); }
            set { _dividerPen = value; }
        }

        /// <summary>
        /// The current cell's control while it is shown over the cell.
        /// </summary>
        public Control EditingControl
        {
            // Null when no cell is current or the current cell is not in edit mode. CommitEdit,
            // EndCurrentCellEdit and ControlRowIndex treat null as "nothing to write".
            get { return _currentCell != null && _currentCell.IsInEditMode ? _currentCell.Control : null; }
        }

        public int FirstDisplayedScrollingColumnIndex
        {
            // Gives -1 when there is no scrolling panel or it has no origin yet.
            get { return ScrollingPanel != null && ScrollingPanel.ViewOrigin != null ? ScrollingPanel.ViewOrigin.ColumnIndex : -1; }
            set
            {
                // The index must be in range, since Columns[value] is read before any check. A
                // frozen column is ignored. The panel index is capped at the bar's Maximum,
                // because a column past MaxScrollingPanelColumnIndex cannot be shown first.
                var column = Columns[value];
                if (column.IsScrolling && HasHorizontalScrollBar)
                {
                    HorizontalScrollBar.Value = Math.Min(column.PanelColumnIndex, HorizontalScrollBar.Maximum);
                }
            }
        }

        public int FirstDisplayedScrollingRowIndex
        {
            get { return FirstViewRow == null ? -1 : FirstViewRow.Index; }
            // Goes through ScrollToRow, so nothing moves while the vertical bar is hidden.
            set { ScrollToRow(value); }
        }

        public DataGridViewRow FirstViewRow { get; set; }

        public ColorCache<SolidBrush> ForegroundBrushes { get; } = new ColorCache<SolidBrush>(color => new SolidBrush(color));

        public FrozenHeaderPanel FrozenHeaderPanel { get; private set; }

        public FrozenDataPanel FrozenPanel { get; private set; }

        public bool GotFocusThroughMouseClick { get; set; }

        public bool HasHorizontalScrollBar
        {
            // The bar's visibility, set by LayoutPanels, serves as the record of whether
            // horizontal scrolling is needed.
            get { return HorizontalScrollBar.Visible; }
        }

        public bool HasVerticalScrollBar
        {
            get { return VerticalScrollBar.Visible; }
        }

        public HorizontalScrollBar HorizontalScrollBar { get; private set; }

        public bool Initialized { get; set; }

        public bool InsertingRow { get; set; }

        public virtual bool IsCurrentCellDirty
        {
            get
            {
                var control = EditingControl;
                // Dirty when the cell's flag is set or the open editor's text differs from the
                // cell text, with null cell text counting as empty. For example, null cell text
                // and an empty editor is not dirty. A non-null control implies _currentCell is
                // set, since EditingControl requires it.
                return (_currentCell != null && _currentCell.IsDirty) || (control != null && control.Text != (_currentCell.Text ?? string.Empty));
            }
        }

        public virtual bool IsOnLastSection
        {
            // Always true in this class; derived grids may override it.
            get { return true; }
        }

        public IUndo IUndo
        {
            // Resolved from the injector on first use and then kept.
            get { return _undo ?? (_undo = Injector.Resolve<IUndo>()); }
        }

        /// <summary>
        /// Whole rows that fit in the data panels.
        /// </summary>
        public int MaxNumRowsInView { get; set; }

        /// <summary>
        /// Highest scrolling-panel column that may be the panel's first column; past it the last
        /// column would leave blank space on the right.
        /// </summary>
        public int MaxScrollingPanelColumnIndex { get; set; }

        public bool MultiSelect { get; set; }

        public IEnumerable<DataGridViewRow> SelectedRows
        {
            // Returns a snapshot list, so changing Selected on the rows while looping over the
            // result does not disturb the loop.
            get { return Rows.Where(row => row.Selected).ToList(); }
        }

        public virtual bool ReadOnly { get; set; }

        public int RowCount
        {
            get { return Rows.Count; }
        }

        public bool RowHeadersVisible { get; set; }

        public int RowHeight
        {
            get { return _rowHeight; }
            // A new height takes effect at the next LayoutPanels; setting it does not lay anything
            // out.
            set { _rowHeight = value; }
        }

        public DataGridViewRowCollection Rows
        {
            get { return _rows; }
        }

        public ScrollBars ScrollBars { get; set; }

        public ScrollingHeaderPanel ScrollingHeaderPanel { get; private set; }

        public ScrollingDataPanel ScrollingPanel { get; private set; }

        public bool ShowToolTips { get; set; }

        public StringFormat StringFormat
        {
            // By default, text is drawn on one line with no trimming.
            get { return _stringFormat ?? (_stringFormat = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.None }); }
            set { _stringFormat = value; }
        }

        public bool TurboMode { get; set; }

        public bool Undoing { get; set; }

        public VerticalScrollBar VerticalScrollBar { get; private set; }

        /// <summary>
        /// Set to an empty list by RefreshView when there are no rows; nothing else in this class
        /// assigns it.
        /// </summary>
        public List<DataGridViewRow> ViewRows { get; set; }

        public DataGridViewCell this[int columnIndex, int rowIndex]
        {
            // Looks up the row first, then the column, though the parameters come column first.
            get { return Rows[rowIndex].Cells[columnIndex]; }
        }

        public DataGridViewCell this[string columnName, int rowIndex]
        {
            get { return Rows[rowIndex].Cells[columnName]; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The ISupportInitialize members do nothing here.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Shows the current cell's control over the cell and focuses it.
        /// </summary>
        public bool BeginEdit(bool selectAll)
        {
            var cell = _currentCell;
            // Editing needs a current cell that has a control, is not read-only, sits in a row
            // with a bound item and is on screen. If any of these fails, nothing changes and false
            // is returned.
            bool canEdit = cell != null && cell.Control != null && !cell.ReadOnly && cell.OwningRow.DataBoundItem != null && cell.IsInView;
            if (canEdit)
            {
                // The control is placed over the cell before it is made visible, so it appears
                // there rather than where it last was.
                cell.SetControlLocation(cell.OwningColumn.Alignment);
                cell.Control.Visible = true;
                cell.Control.Focus();
                // Only editors that implement the interface get the select-all request; other
                // controls are just focused.
                var editor = cell.Control as Controls.IDataGridViewEditingControl;
                if (editor != null)
                {
                    editor.PrepareEditingControlForEdit(selectAll);
                }
            }

            return canEdit;
        }

        public void ClearSelection()
        {
            // The selected rows are copied to a list first, so the rows are not changed while
            // Where is still walking the collection.
            Rows.Where(row => row.Selected).ToList().ForEach(row => row.Selected = false);
        }

        /// <summary>
        /// A hook for derived grids, called by SetCurrentCell for the old row and the new row. This
        /// class colours nothing and returns false.
        /// </summary>
        public virtual bool ColorRow(int rowIndex)
        {
            return false;
        }

        /// <summary>
        /// Commits a pending edit; false when there is none.
        /// </summary>
        public virtual bool Commit()
        {
            // The && short-circuits, so CommitEdit is not called and nothing is written back when
            // the cell is clean.
            return IsCurrentCellDirty && CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Writes the editing control's text to the bound item and the cell.
        /// </summary>
        public virtual bool CommitEdit(DataGridViewDataErrorContexts context)
        {
            var control = EditingControl;
            if (control == null)
            {
                // With no editor showing, nothing is written and false is returned.
                return false;
            }

            // Each binding on the editor pushes its value to its data source. The cell value is
            // then read back from the bound item, so the cell shows what the item holds after the
            // write.
            foreach (Binding binding in control.DataBindings)
            {
                binding.WriteValue();
            }

            RefreshCellValue(_currentCell);
            return true;
        }

        /// <summary>
        /// Makes the frozen and scrolling panels (with their headers) for the columns about to be
        /// added; a panel is made only when some column goes into it.
        /// </summary>
        protected void CreatePanels(bool hasFrozenColumns, bool hasScrollingColumns)
        {
            if (hasFrozenColumns)
            {
                FrozenHeaderPanel = new FrozenHeaderPanel();
                FrozenPanel = new FrozenDataPanel();
                Controls.Add(FrozenHeaderPanel);
                Controls.Add(FrozenPanel);
            }

            if (hasScrollingColumns)
            {
                ScrollingHeaderPanel = new ScrollingHeaderPanel();
                ScrollingPanel = new ScrollingDataPanel();
                Controls.Add(ScrollingHeaderPanel);
                Controls.Add(ScrollingPanel);
            }

            // Panels that were not created are null and are skipped. A click on any panel focuses
            // the grid, and keys pressed in a panel go to the grid's own key handler.
            new Control[] { FrozenHeaderPanel, FrozenPanel, ScrollingHeaderPanel, ScrollingPanel }.Where(panel => panel != null).ToList().ForEach(panel =>
            {
                panel.MouseDown += (s, e) => Focus();
                panel.KeyDown += OnKeyDown;
            });
        }

        public object GetProxy(object item, string property)
        {
            // Looks up a getter for the item's runtime type in the injected provider and calls it
            // with the property name. The item must not be null, since its type is read.
            return Injector.Resolve<IGetProxyProvider>()[item.GetType()](item, property);
        }

        /// <summary>
        /// Gives each panel its visible columns (panel-relative X, PanelColumnIndex), lays them out
        /// and sets their first view.
        /// </summary>
        protected void InitializePanels()
        {
            // Frozen columns go to the left panel and scrolling ones to the right. Hidden columns
            // get no panel index or X.
            InitializePanel(FrozenHeaderPanel, FrozenPanel, Columns.Where(col => col.IsFrozen && col.Visible).ToList());
            InitializePanel(ScrollingHeaderPanel, ScrollingPanel, Columns.Where(col => col.IsScrolling && col.Visible).ToList());
            // Layout must come before RefreshView, which reads MaxNumRowsInView and the scroll bar
            // state that layout sets.
            LayoutPanels();
            RefreshView();
        }

        private void InitializePanel(HeaderPanel headerPanel, DataPanel dataPanel, List<DataGridViewColumn> columns)
        {
            // A panel that CreatePanels did not make is skipped; its header panel is then null
            // too.
            if (dataPanel == null)
            {
                return;
            }

            // Columns are laid end to end. For example, widths 40, 60 and 50 give X values 0, 40
            // and 100 and a panel width of 150.
            int x = 0;
            for (int i = 0; i < columns.Count; i++)
            {
                columns[i].PanelColumnIndex = i;
                columns[i].X = x;
                x += columns[i].Width;
            }

            // These widths are set before Initialize and OnLoad; LayoutPanels later sets the real
            // bounds.
            headerPanel.Width = dataPanel.Width = x;
            headerPanel.Initialize(this, columns);
            dataPanel.Initialize(this, columns);
            headerPanel.OnLoad();
            dataPanel.OnLoad();
        }

        public void InvalidateCell(DataGridViewCell cell)
        {
            cell.Invalidate();
        }

        public void InvalidateRow(int rowIndex)
        {
            // The index must be a valid row.
            Rows[rowIndex].Invalidate();
        }

        /// <summary>
        /// Places the panels and scroll bars in the client area and works out how many rows fit and
        /// how far the scrolling columns can scroll.
        /// </summary>
        protected void LayoutPanels()
        {
            // The flag stops a layout from starting inside another one. With no data panels there
            // is nothing to lay out.
            if (_layingOut || (FrozenPanel == null && ScrollingPanel == null))
            {
                return;
            }

            _layingOut = true;
            // These are the full widths of every column in each panel, not only the visible part.
            int frozenWidth = FrozenPanel == null ? 0 : FrozenPanel.Columns.Sum(col => col.Width);
            int scrollingWidth = ScrollingPanel == null ? 0 : ScrollingPanel.Columns.Sum(col => col.Width);
            bool vertical = false, horizontal = false;
            int dataHeight = 0, scrollWidth = 0;
            // Two passes: showing one scroll bar takes room that may call for the other.
            for (int pass = 0; pass < 2; pass++)
            {
                // Example: client 240x300, frozen 80, scrolling 200, header 20, row 20, bars 13,
                // 20 rows, Both. Pass one: scrollWidth 160, horizontal, dataHeight 267, 13 rows
                // fit, vertical. Pass two: scrollWidth 147, still horizontal, still 13 rows.
                scrollWidth = ClientSize.Width - frozenWidth - (vertical ? VerticalScrollBar.Width : 0);
                horizontal = (ScrollBars == ScrollBars.Horizontal || ScrollBars == ScrollBars.Both) && scrollingWidth > scrollWidth;
                dataHeight = ClientSize.Height - ColumnHeadersHeight - (horizontal ? HorizontalScrollBar.Height : 0);
                // At least one row is counted, even when the data area is shorter than a row or
                // has negative height.
                MaxNumRowsInView = Math.Max(1, dataHeight / RowHeight);
                vertical = (ScrollBars == ScrollBars.Vertical || ScrollBars == ScrollBars.Both) && Rows.Count > MaxNumRowsInView;
            }

            if (FrozenPanel != null)
            {
                FrozenHeaderPanel.Bounds = new Rectangle(0, 0, frozenWidth, ColumnHeadersHeight);
                // Heights are clamped to zero when the client area is smaller than the header and
                // the scroll bar.
                FrozenPanel.Bounds = new Rectangle(0, ColumnHeadersHeight, frozenWidth, Math.Max(0, dataHeight));
            }

            if (ScrollingPanel != null)
            {
                ScrollingHeaderPanel.Bounds = new Rectangle(frozenWidth, 0, Math.Max(0, scrollWidth), ColumnHeadersHeight);
                ScrollingPanel.Bounds = new Rectangle(frozenWidth, ColumnHeadersHeight, Math.Max(0, scrollWidth), Math.Max(0, dataHeight));
                var columns = ScrollingPanel.Columns;
                // max drops while the columns from max-1 to the end still fit. Example: widths 50,
                // 60, 70, 80 and scrollWidth 160. Columns 2-3 total 150, which fits, so max goes
                // from 3 to 2. Columns 1-3 total 210, so max stays 2. With no columns it starts at
                // -1 and is clamped to 0.
                int max = columns.Count - 1;
                while (max > 0 && columns.Skip(max - 1).Sum(col => col.Width) <= scrollWidth)
                {
                    max--;
                }

                MaxScrollingPanelColumnIndex = Math.Max(0, max);
            }

            // The vertical bar sits at the right edge beside the data rows. Its value is the first
            // view row, its Maximum the last row index, and a page step equals the rows in view.
            VerticalScrollBar.Bounds = new Rectangle(ClientSize.Width - VerticalScrollBar.Width, ColumnHeadersHeight, VerticalScrollBar.Width, Math.Max(0, dataHeight));
            VerticalScrollBar.Minimum = 0;
            VerticalScrollBar.LargeChange = MaxNumRowsInView;
            VerticalScrollBar.Maximum = Math.Max(0, Rows.Count - 1);
            VerticalScrollBar.Visible = vertical;
            // The horizontal bar spans only the scrolling panel and counts whole columns. Each
            // step moves the first shown column by one, up to MaxScrollingPanelColumnIndex.
            HorizontalScrollBar.Bounds = new Rectangle(frozenWidth, ClientSize.Height - HorizontalScrollBar.Height, Math.Max(0, scrollWidth), HorizontalScrollBar.Height);
            HorizontalScrollBar.Minimum = 0;
            HorizontalScrollBar.LargeChange = 1;
            HorizontalScrollBar.Maximum = MaxScrollingPanelColumnIndex;
            HorizontalScrollBar.Visible = horizontal;
            _layingOut = false;
        }

        public virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            // A key already handled by an editor or an earlier handler is left alone.
            if (e.Handled)
            {
                return;
            }

            // Left and right move the caret while a text editor is open, and leave it (as the desktop
            // grid does) when the caret sits at the start, with no selection, or at the end of the text.
            var editor = sender as TextBoxBase;
            switch (e.KeyCode)
            {
                // Handled is set only when the move reached a cell. At the grid's edge the key
                // passes on.
                case Keys.Up:
                    e.Handled = MoveCurrentCell(0, -1);
                    break;
                case Keys.Down:
                    e.Handled = MoveCurrentCell(0, 1);
                    break;
                case Keys.Left:
                    // && binds tighter than ||, so the test reads: no text editor, or (caret at 0
                    // and no selection).
                    e.Handled = (editor == null || editor.SelectionStart == 0 && editor.SelectionLength == 0) && MoveCurrentCell(-1, 0);
                    break;
                case Keys.Right:
                    // "At the end" means the caret plus the selection reaches TextLength, so a
                    // selection running to the end also moves on.
                    e.Handled = (editor == null || editor.SelectionStart + editor.SelectionLength == editor.TextLength) && MoveCurrentCell(1, 0);
                    break;
                case Keys.PageUp:
                    // Page keys move by the number of rows in view. MoveCurrentCell clamps the
                    // result at the first or last row.
                    e.Handled = MoveCurrentCell(0, -MaxNumRowsInView);
                    break;
                case Keys.PageDown:
                    e.Handled = MoveCurrentCell(0, MaxNumRowsInView);
                    break;
                // Enter moves one cell forward, like Tab, wrapping into the next row.
                case Keys.Enter:
                    e.Handled = OnEnterKey();
                    break;
                case Keys.Tab:
                    // Shift+Tab moves one cell back, wrapping into the previous row.
                    e.Handled = e.Shift ? OnBackTab() : OnTab();
                    break;
            }
        }

        /// <summary>
        /// Left and Right on a focused button editor (a code or stance button wants no input keys, so
        /// they would only move the focus on) move the current cell, as they do from a text editor's edge.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            var control = _currentCell == null ? null : _currentCell.Control;
            if ((keyData == Keys.Left || keyData == Keys.Right) && control != null && control.Focused && !(control is TextBoxBase))
            {
                // When the move fails at the grid's first or last cell, the key goes on to normal
                // dialog handling.
                return MoveCurrentCell(keyData == Keys.Left ? -1 : 1, 0) || base.ProcessDialogKey(keyData);
            }

            return base.ProcessDialogKey(keyData);
        }

        public virtual void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Key-up goes to the current cell only when no earlier handler took it.
            if (_currentCell != null && !e.Handled)
            {
                _currentCell.HandleKeyUp(e);
            }
        }

        public virtual void EndCurrentCellEdit()
        {
            // Unlike Commit, this writes back whenever an editor is showing, whether or not
            // anything changed.
            if (EditingControl != null)
            {
                CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        public virtual void NavigateToF5View()
        {
        }

        public virtual void SetEnabled(bool enabled)
        {
            Enabled = enabled;
        }

        /// <summary>
        /// Marks the current cell as holding an uncommitted change, or not.
        /// </summary>
        public void NotifyCurrentCellDirty(bool dirty)
        {
            if (_currentCell != null)
            {
                _currentCell.IsDirty = dirty;
            }
        }

        public virtual bool OnArrowDown()
        {
            return MoveCurrentCell(0, 1);
        }

        public virtual bool OnArrowUp()
        {
            return MoveCurrentCell(0, -1);
        }

        public virtual bool OnBackTab()
        {
            return MoveCurrentCell(-1, 0);
        }

        /// <summary>
        /// Enter, Tab and Back-Tab all step across columns, so they wrap between rows; only the
        /// arrow handlers step rows.
        /// </summary>
        public virtual bool OnEnterKey()
        {
            return MoveCurrentCell(1, 0);
        }

        public virtual bool OnTab()
        {
            return MoveCurrentCell(1, 0);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Modifier bits are masked off, so Shift or Ctrl with these keys also counts as input.
            // Tab and Enter are left to the base class.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }

            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// The grid hands the focus on to the current cell's editor, which takes the keys typed into
        /// the cell; a click gives the focus itself and then makes its own cell current.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            var control = EditingControl;
            // After a click the focus stays on the grid, since the click then picks its own cell.
            // This class only reads the flag and never sets it.
            if (!GotFocusThroughMouseClick && control != null)
            {
                control.Focus();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Characters typed while the grid itself has focus go to the current cell.
            if (_currentCell != null)
            {
                _currentCell.HandleKeyPress(e);
            }
        }

        /// <summary>
        /// Moves the current cell by whole columns and rows. Columns wrap to the next or previous
        /// row; rows stop at the first and last row. Hidden cells and, in an editable grid,
        /// read-only cells are passed over. Returns false when no cell was reached.
        /// </summary>
        public bool MoveCurrentCell(int columnStep, int rowStep)
        {
            // An empty grid has no cell to reach.
            if (Rows.Count == 0)
            {
                return false;
            }

            // With no current cell, any step picks the first cell of row 0 that can be current.
            // Only row 0 is searched, so if none qualifies, false is returned and there is still
            // no current cell.
            if (_currentCell == null)
            {
                var first = Rows[0].Cells.FirstOrDefault(CanBeCurrent);
                SetCurrentCell(first, false, null);
                return first != null;
            }

            int rowIndex = _currentCell.RowIndex, columnIndex = _currentCell.ColumnIndex;
            // A non-zero rowStep wins; columnStep is then ignored.
            if (rowStep != 0)
            {
                // The target is clamped to the grid; for example, row 3 with step -10 starts at
                // row 0. From there the loop walks on in the step's direction, past cells that
                // cannot be current. The loop does not run when the clamped target is the current
                // row, as at the edge.
                int target = Math.Max(0, Math.Min(Rows.Count - 1, rowIndex + rowStep));
                for (int step = Math.Sign(rowStep); target != rowIndex && target >= 0 && target < Rows.Count; target += step)
                {
                    var cell = Rows[target].Cells[columnIndex];
                    if (CanBeCurrent(cell))
                    {
                        SetCurrentCell(cell, false, null);
                        return true;
                    }

                    // The search stops at the first or last row instead of stepping off the grid.
                    if (target + step < 0 || target + step >= Rows.Count)
                    {
                        break;
                    }
                }

                // No reachable cell in that direction, so the current cell is unchanged.
                return false;
            }

            // Cells are numbered row by row, so a step past the last column lands in the next row.
            // Example: with 5 columns, row 2 column 4 is 14; +1 gives 15, which is row 3 column 0.
            // The walk ends at either end of the grid without wrapping around.
            int position = rowIndex * ColumnCount + columnIndex;
            for (position += columnStep; position >= 0 && position < Rows.Count * ColumnCount; position += columnStep)
            {
                var cell = Rows[position / ColumnCount].Cells[position % ColumnCount];
                if (CanBeCurrent(cell))
                {
                    SetCurrentCell(cell, false, null);
                    return true;
                }
            }

            return false;
        }

        private bool CanBeCurrent(DataGridViewCell cell)
        {
            // In a read-only grid any visible cell qualifies; otherwise the cell must also not be
            // read-only.
            return cell.OwningColumn.Visible && (ReadOnly || !cell.ReadOnly);
        }

        public virtual void OnUndo(ControlData data)
        {
            // Undoing stays true while the old value is put back and the cell made current, so
            // event handlers fired by those two steps can tell a restore from a user edit.
            Undoing = true;
            var cell = this[data.DgvCell.ColumnIndex, data.DgvCell.RowIndex];
            cell.Value = data.Value;
            CurrentCell = cell;
            Undoing = false;
        }

        private void PublishScroll(bool isHorizontal, int location)
        {
            // Value changes made during layout or RefreshView are not passed on. Otherwise both
            // panels get the same payload, carrying the grid's Name, the axis and the new bar
            // value.
            if (!_layingOut)
            {
                var payload = new ScrollPayload { GridId = Name, IsHorizontal = isHorizontal, Location = location };
                FrozenPanel?.OnScroll(payload);
                ScrollingPanel?.OnScroll(payload);
            }
        }

        public void RaiseCellClick(DataGridViewCellEventArgs e)
        {
            CellClick?.Invoke(this, e);
        }

        public void RaiseCellPainting(DataGridViewCell cell, Graphics graphics)
        {
            if (CellPainting != null)
            {
                var args = new DataGridViewCellPaintingEventArgs(this, cell, graphics);
                CellPainting(this, args);
                // A new args object is made for every call, so Handled from one paint does not
                // carry into the next.
                CellPaintingHandled = args.Handled;
            }
        }

        public void RaiseCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            CellValidating?.Invoke(this, e);
        }

        public void RaiseCellValueChanged(DataGridViewCell cell)
        {
            // The cell may have been disposed with its row before this queued call ran.
            if (cell.OwningColumn != null)
            {
                CellValueChanged?.Invoke(this, new DataGridViewCellEventArgs(cell));
            }
        }

        public void RaiseEditingControlShowing(DataGridViewColumn column)
        {
            // The editor shown for the current cell takes the keys typed into the cell.
            if (_currentCell != null && _currentCell.OwningColumn == column)
            {
                column.Control.Focus();
            }

            // Raised for any column, even one that does not hold the current cell; only the
            // current cell's editor is focused.
            EditingControlShowing?.Invoke(this, new DataGridViewEditingControlShowingEventArgs(column.Control, column.Metadata));
        }

        public void RaiseRowsAdded(int rowIndex, int rowCount)
        {
            // Layout runs first, so the rows in view and the scroll bars already match the new row
            // count when handlers run.
            LayoutPanels();
            RowsAdded?.Invoke(this, new DataGridViewRowsAddedEventArgs(rowIndex, rowCount));
        }

        public void RaiseRowsRemoved(int rowIndex, int rowCount)
        {
            LayoutPanels();
            RowsRemoved?.Invoke(this, new DataGridViewRowsRemovedEventArgs(rowIndex, rowCount));
        }

        /// <summary>
        /// Reads the cell's value back from its row item, e.g. after its editor wrote it.
        /// </summary>
        protected void RefreshCellValue(DataGridViewCell cell)
        {
            // Skipped when the row is gone, has no bound item, or the column has no data property,
            // so unbound cells keep their values.
            if (cell != null && cell.OwningRow != null && cell.OwningRow.DataBoundItem != null && !string.IsNullOrEmpty(cell.OwningColumn.DataPropertyName))
            {
                cell.Value = GetProxy(cell.OwningRow.DataBoundItem, cell.OwningColumn.DataPropertyName);
            }
        }

        /// <summary>
        /// Lays the panels out again from the first view row (or the first row) after rows changed.
        /// </summary>
        public void RefreshView()
        {
            LayoutPanels();
            if (Rows.Count == 0)
            {
                // With no rows, both panels lose their origin and the method returns without
                // touching the editor.
                ViewRows = new List<DataGridViewRow>();
                FirstViewRow = null;
                FrozenPanel?.SetViewOrigin(null, true);
                ScrollingPanel?.SetViewOrigin(null, true);
                return;
            }

            // Keeps the first view row if it still belongs to this grid and is in range; otherwise
            // starts at row 0.
            int rowIndex = FirstViewRow != null && FirstViewRow.DataGridView == this && FirstViewRow.Index < Rows.Count ? FirstViewRow.Index : 0;
            // Clamped so the last page is full. For example, 30 rows with 13 in view and first row
            // 25 gives 17. With fewer rows than fit, the result is 0.
            rowIndex = Math.Max(0, Math.Min(rowIndex, Rows.Count - MaxNumRowsInView));
            FirstViewRow = Rows[rowIndex];
            if (FrozenPanel != null)
            {
                // The frozen panel always starts at its first column; only its row follows the
                // scroll.
                FrozenPanel.SetViewOrigin(Rows[rowIndex][FrozenPanel.Columns.First()], true);
            }

            if (ScrollingPanel != null)
            {
                // The scrolling panel keeps its current first column when it has one, so a refresh
                // does not jump sideways.
                var origin = ScrollingPanel.ViewOrigin != null && ScrollingPanel.ViewOrigin.OwningColumn != null ? ScrollingPanel.ViewOrigin.OwningColumn : ScrollingPanel.Columns.First();
                ScrollingPanel.SetViewOrigin(Rows[rowIndex][origin], true);
            }

            // The bar is moved with _layingOut set, so PublishScroll does not pass this change on;
            // the panels were already given their origin above.
            _layingOut = true;
            if (HasVerticalScrollBar)
            {
                VerticalScrollBar.Value = rowIndex;
            }

            _layingOut = false;
            // The editor is placed again only for a current cell in a data panel that is editable;
            // otherwise it is hidden.
            ShowCurrentCell(_currentCell != null && _currentCell.OwningPanel is DataPanel && _currentCell.IsEditable);
        }

        /// <summary>
        /// Brings the row into view through the vertical scroll bar, which publishes the scroll
        /// the data panels follow.
        /// </summary>
        protected void ScrollToRow(int rowIndex)
        {
            if (HasVerticalScrollBar)
            {
                // Uses the same clamp as RefreshView. The bar's value change is what publishes the
                // scroll to the panels. With no vertical bar, nothing moves.
                VerticalScrollBar.Value = Math.Max(0, Math.Min(rowIndex, Rows.Count - MaxNumRowsInView));
            }
        }

        /// <summary>
        /// Scrolls the cell's row and column into view when they are not.
        /// </summary>
        protected void ScrollIntoView(DataGridViewCell cell)
        {
            if (FirstViewRow != null && HasVerticalScrollBar)
            {
                // A row above the view becomes the first row. A row below it becomes the last row
                // shown: with 13 rows in view, row 20 gives first row 8.
                if (cell.RowIndex < FirstViewRow.Index)
                {
                    ScrollToRow(cell.RowIndex);
                }
                else if (cell.RowIndex >= FirstViewRow.Index + MaxNumRowsInView)
                {
                    ScrollToRow(cell.RowIndex - MaxNumRowsInView + 1);
                }
            }

            if (cell.IsScrolling && HasHorizontalScrollBar && ScrollingPanel.ViewOrigin != null)
            {
                var columns = ScrollingPanel.Columns;
                int origin = ScrollingPanel.ViewOrigin.PanelColumnIndex, index = cell.PanelColumnIndex;
                // A column left of the view becomes the first column. For one to the right, the
                // first column moves right until the span from it to the end of the cell fits the
                // panel width.
                if (index < origin)
                {
                    origin = index;
                }

                // Example: X 0, 50, 110, 180, widths 50, 60, 70, 80, panel 160, origin 0, cell
                // column 3. The span is 260, then 210 at origin 1, then 150 at origin 2, which
                // fits. The result is capped at the bar's Maximum.
                while (origin < index && columns[index].X + columns[index].Width - columns[origin].X > ScrollingPanel.ClientSize.Width)
                {
                    origin++;
                }

                HorizontalScrollBar.Value = Math.Min(origin, HorizontalScrollBar.Maximum);
            }
        }

        /// <summary>
        /// Makes the cell current: the old cell is left (its value read back, undo recorded), the
        /// cell is scrolled into view and entered, which shows its editor. The action runs last.
        /// </summary>
        public virtual void SetCurrentCell(DataGridViewCell cell, bool throughMouseClick, Action additionalAction)
        {
            var old = _currentCell;
            // Setting the same cell again only scrolls it into view and raises no events.
            if (cell != old)
            {
                // An old cell with no column left, as after its row was disposed, is not left and
                // raises no leave events.
                if (old != null && old.OwningColumn != null)
                {
                    // The row index is read first and given to OnLeave. RowLeave fires only when
                    // there is no new cell or the new cell is in another row.
                    int oldRow = old.RowIndex;
                    if (old.Control != null)
                    {
                        // The editor is hidden and the cell value re-read from the bound item
                        // before the leave events, so handlers see the item's value. Uncommitted
                        // editor text is not written here.
                        old.Control.Visible = false;
                    }

                    RefreshCellValue(old);
                    old.OnLeave(oldRow);
                    CellLeave?.Invoke(this, new DataGridViewCellEventArgs(old));
                    if (cell == null || cell.RowIndex != oldRow)
                    {
                        RowLeave?.Invoke(this, new DataGridViewCellEventArgs(old));
                    }
                }

                // _currentCell changes before RowEnter, so handlers already see the new cell as
                // current.
                _currentCell = cell;
                if (cell != null)
                {
                    ScrollIntoView(cell);
                    // RowEnter fires when there was no old cell, its row is gone, or the row
                    // differs.
                    if (old == null || old.OwningRow == null || old.RowIndex != cell.RowIndex)
                    {
                        RowEnter?.Invoke(this, new DataGridViewCellEventArgs(cell));
                    }

                    // A RowEnter handler may have moved the current cell elsewhere by calling back
                    // here; this cell is then not entered.
                    if (_currentCell == cell)
                    {
                        cell.OnEnter(cell.RowIndex, throughMouseClick);
                        CellEnter?.Invoke(this, new DataGridViewCellEventArgs(cell));
                    }
                }

                // The old row is coloured and repainted only while it still belongs to this grid.
                if (old != null && old.OwningRow != null && old.OwningRow.DataGridView == this)
                {
                    ColorRow(old.RowIndex);
                    old.OwningRow.Invalidate();
                }

                if (cell != null)
                {
                    ColorRow(cell.RowIndex);
                    cell.OwningRow.Invalidate();
                }

                // Raised once per real change, after all the leave and enter events.
                CurrentCellChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (cell != null)
            {
                ScrollIntoView(cell);
            }

            // The action runs whether or not the cell changed.
            additionalAction?.Invoke();
        }

        public void SetCurrentCell(DataGridViewCell cell)
        {
            SetCurrentCell(cell, false, null);
        }

        /// <summary>
        /// Makes the row the first view row (as far as the rows below allow) through the vertical
        /// scroll bar; with force the panels are laid out again even when it is already.
        /// </summary>
        public void SetViewOrigin(int rowIndex, bool force)
        {
            if (force && FirstViewRow != null && FirstViewRow.Index == rowIndex)
            {
                RefreshView();
            }
            else
            {
                ScrollToRow(rowIndex);
            }
        }

        /// <summary>
        /// Moves the scrolling header and data panels to the cell's column and row.
        /// </summary>
        public void SetScrollOrigin(DataGridViewCell cell)
        {
            // The header panel follows only columns that can be the first shown column, while the
            // data panel takes the cell in every case. Both scrolling panels must exist.
            if (cell.PanelColumnIndex <= MaxScrollingPanelColumnIndex)
            {
                ScrollingHeaderPanel.ViewOrigin = cell.OwningColumn.HeaderCell;
            }

            ScrollingPanel.ViewOrigin = cell;
        }

        /// <summary>
        /// Shows the current cell's editor where the cell now is, or hides it when the cell is out
        /// of view or not editable.
        /// </summary>
        public void ShowCurrentCell(bool editable)
        {
            var cell = _currentCell;
            if (cell == null || cell.Control == null)
            {
                return;
            }

            // Uses the same test as BeginEdit, but only places and shows the editor; it does not
            // focus or prepare it.
            if (editable && cell.IsInView && !cell.ReadOnly && cell.OwningRow.DataBoundItem != null)
            {
                cell.SetControlLocation(cell.OwningColumn.Alignment);
                cell.Control.Visible = true;
            }
            else
            {
                cell.Control.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The current cell is dropped and the rows cleared only on an explicit dispose,
                // not on finalization.
                _currentCell = null;
                Rows.Clear();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Drawing objects made once per colour and kept.
        /// </summary>
        public class ColorCache<TItem>
        {
            /// <summary>
            /// Keyed by Color. Color.Red and an equal FromArgb colour are different keys, because
            /// Color equality also compares how the colour was named.
            /// </summary>
            private readonly Dictionary<Color, TItem> _items = new Dictionary<Color, TItem>();
            private readonly Func<Color, TItem> _create;

            public ColorCache(Func<Color, TItem> create)
            {
                _create = create;
            }

            public TItem this[Color color]
            {
                get
                {
                    TItem item;
                    // On a miss the factory is called and its result stored, so it runs once per
                    // colour key.
                    if (!_items.TryGetValue(color, out item))
                    {
                        _items.Add(color, item = _create(color));
                    }

                    return item;
                }
            }
        }
    }
}
