/*
 * A grid row bound to one data item. Its cells are built lazily from the grid's columns, and it
 * repaints its area in the frozen and scrolling panels. Setting DataBoundItem subscribes to the
 * item's PropertyChanged event, and OnDataBoundItemPropertyChanged then pushes changed values into
 * the matching cells. Position and size come from Y, Height and the panels' view columns, which
 * together give the rectangles used for invalidation. Disposing detaches the item's event and
 * clears the grid and cell references, so the row must have a grid assigned before Cells, Height
 * or ViewY is read.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Panels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;
using DataGridViewCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewCell;
using DataGridViewCellCollection = SYDAFEN.Mobile.Grid.Cells.DataGridViewCellCollection;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;

namespace SYDAFEN.Mobile.Grid.Row
{
    [Serializable]
    public class DataGridViewRow : Disposable
    {
        #region Fields
        /// <summary>
        /// Null means the row has no height of its own and uses the grid's RowHeight.
        /// </summary>
        protected int? _RowHeight;

        private DataGridViewCellCollection _cells;
        private object _dataBoundItem;
        private DataGridView _dataGridView;

        private bool _selected;
        #endregion Fields

        #region Constructors and Destructors
        public DataGridViewRow()
        {
            // A new row starts with MustColor set, so that it is treated as needing colouring.
            MustColor = true;
        }

        public DataGridViewRow(DataGridView dataGridView, object item)
            : this()
        {
            DataGridView = dataGridView;

            DataBoundItem = item;
        }
        #endregion Constructors and Destructors

        #region Public Properties
        public DataGridViewCellCollection Cells
        {
            // The collection is rebuilt whenever it is null or empty. It is therefore built on
            // first access, and built again after it has been cleared.
            get
            {
                //没有，或者没有数据
                if (_cells == null || (_cells.Any() == false))
                {
                    //判断对象是不是空
                    bool dataBoundItemIsNotNull = DataBoundItem != null;
                    //创建listCell集合,并根据集合创建一个Cell集合
                    List<DataGridViewCell> listCell = DataGridView.Columns.Select(column =>
                    {
                        //Cell对象
                        DataGridViewCell cell = null;
                        //根据类型进行创建对应的Cell类型
                        switch (column.Metadata.ColumnType)
                        {
                            // Code and TreeStance columns get their button cells; any other type
                            // gets a text box cell, as the grid makes a text box column for it.
                            case Common.Processor.View.Metadata.Core.ColumnType.CodeButton:
                                cell = new CodeButtonCell(column, this, column.DataPanel);
                                break;
                            default:
                                cell = new MetadataTextBoxCell(column, this, column.DataPanel);
                                break;
                            case Common.Processor.View.Metadata.Core.ColumnType.TreeStanceButton:
                                cell = new TreeStanceButtonCell(column, this, column.DataPanel);
                                break;
                        }
                        // For a row without a bound item, the cells are created but no values are
                        // loaded.
                        if (dataBoundItemIsNotNull)
                        {
                            // Initial cell values are read through the grid's proxy; a value is
                            // only assigned when it differs, and as the cell's bound value, not as
                            // a change.
                            object value = cell.DataGridView.GetProxy(DataBoundItem, ((PropertyMetadata)cell.OwningColumn).Property);
                            // If the cell already holds an equal value, nothing is assigned.
                            // SetBoundValue loads the value as the cell's bound value, which is
                            // unlike the later updates that go through Value.
                            if (cell.ValuesAreNotEqual(cell.Value, value))
                            {
                                cell.SetBoundValue(value);
                            }
                        }
                        return cell;
                    }).OrderBy(cell => cell.ColumnIndex).ToList();

                    _cells = new DataGridViewCellCollection(listCell);
                }
                return _cells;
            }

            private set
            {
                _cells = value;
            }
        }

        public object DataBoundItem
        {
            get
            {
                return _dataBoundItem;
            }

            set
            {
                // Each assignment of an INotifyPropertyChanged item adds this row's handler to
                // that item. Assigning null subscribes nothing.
                _dataBoundItem = value;

                INotifyPropertyChanged obj = _dataBoundItem as INotifyPropertyChanged;

                if (obj != null)
                {
                    obj.PropertyChanged += OnDataBoundItemPropertyChanged;
                }
            }
        }

        public DataGridView DataGridView
        {
            get
            {
                return _dataGridView;
            }

            set
            {
                _dataGridView = value;
            }
        }

        /// <summary>
        ///     Indicates whether the Row is frozen, i.e. all its cells 
        ///     are also frozen
        /// </summary>
        public bool Frozen { get; set; }

        /// <summary>
        ///     The height of the row; falls back to the row height
        ///     of the <see cref="DataGridView"/>
        /// </summary>
        public virtual int Height
        {
            get
            {
                // If no height was set, the row uses DataGridView.RowHeight. After setting Height
                // to 30, the row reports 30.
                return _RowHeight ?? DataGridView.RowHeight;
            }

            set
            {
                _RowHeight = value;
            }
        }

        /// <summary>
        ///     The row index
        /// </summary>
        public int Index { get; set; }

        public bool Initialized { get; set; }

        public bool IsEmpty
        {
            get
            {
                return DataBoundItem == null;
            }
        }

        public bool IsInView
        {
            get
            {
                // A row counts as in view when any row in ViewRows has the same Index, so the
                // match is made by index and not by reference.
                return DataGridView != null && DataGridView.ViewRows != null && DataGridView.ViewRows.Any(row => row.Index == Index);
            }
        }

        public DataGridViewCell this[DataGridViewColumn column]
        {
            // Single throws when no cell, or more than one cell, belongs to the column.
            get { return Cells.Single(cell => cell.OwningColumn == column); }
        }

        public int MinimumHeight { get; set; }

        public bool MustColor { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>
        ///     Tells if the Row is selected or not
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }

            set
            {
                // MustColor records whether this assignment changes the state. Assigning the
                // current value clears MustColor and neither stores nor redraws anything.
                MustColor = _selected != value;

                if (MustColor)
                {
                    _selected = value;
                    //redraw the row
                    if (IsInView)
                    {
                        // Only a row in view is redrawn, and it is redrawn through the grid by its
                        // Index.
                        DataGridView.InvalidateRow(Index);
                    }
                }
            }
        }

        /// <summary>
        ///     The <see cref="System.Drawing.Point"/>.Y coordinate of the row relative
        ///     to the first row in view
        /// </summary>
        public int ViewY
        {
            // The result is relative to the first view row. With Y = 120 and FirstViewRow.Y = 100,
            // ViewY is 20.
            get { return Y - DataGridView.FirstViewRow.Y; }
        }

        /// <summary>
        ///     The <see cref="System.Drawing.Point"/>.Y coordinate of the row relative
        ///     to the top of the <see cref="DataGridView"/>
        /// </summary>
        public int Y { get; set; }
        #endregion Public Properties

        #region Public Methods and Operators
        public IEnumerable<DataGridViewCell> GetRowVisibleCells(IEnumerable<DataGridViewColumn> visibleColumns)
        {
            // The join keeps the order of visibleColumns and drops columns that have no cell in
            // this row. The query is deferred, so it reads Cells only when it is enumerated.
            var query = from column in visibleColumns
                        join visibleCell in Cells on column equals visibleCell.OwningColumn
                        select visibleCell;

            return query;
        }

        public void Invalidate()
        {
            // Only the row's own rectangle is invalidated, once in each panel that exists. Rows
            // outside the view are skipped.
            if (IsInView)
            {
                if (DataGridView.FrozenPanel != null)
                {
                    Rectangle? rectangle = ViewBounds(DataGridView.FrozenPanel);

                    if (rectangle.HasValue)
                    {
                        DataGridView.FrozenPanel.Invalidate(rectangle.Value);
                    }
                }

                if (DataGridView.ScrollingPanel != null)
                {
                    Rectangle? r = ViewBounds(DataGridView.ScrollingPanel);

                    if (r.HasValue)
                    {
                        DataGridView.ScrollingPanel.Invalidate(r.Value);
                    }
                }
            }
        }
        #endregion Public Methods and Operators

        #region Methods
        /// <summary>
        /// The current cell is skipped while its editor shows on it, so an edit in progress is not
        /// overwritten by the item's new value; a current cell without editor (e.g. a read-only count)
        /// shows the new value.
        /// </summary>
        private void OnDataBoundItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //找到对应的Cell
            DataGridViewCell TheCell = this.Cells.SingleOrDefault(c => c.OwningColumn.DataPropertyName == e.PropertyName);

            if (TheCell != null && (TheCell != DataGridView.CurrentCell || !TheCell.IsInEditMode))
            {
                // The new value is read through the grid's proxy and assigned through Value,
                // unlike the initial load, which uses SetBoundValue.
                TheCell.Value = DataGridView.GetProxy(_dataBoundItem, e.PropertyName);

                if (TheCell.IsInView)
                {
                    TheCell.Invalidate();
                }
            }
        }

        protected override void OnDisposing()
        {
            if (DataBoundItem != null)
            {
                INotifyPropertyChanged obj = DataBoundItem as INotifyPropertyChanged;

                if (obj != null)
                {
                    // The handler is detached before the item is released, so later item changes
                    // no longer call into this disposed row.
                    obj.PropertyChanged -= OnDataBoundItemPropertyChanged;
                }

                DataBoundItem = null;
            }

            DataGridView = null;
            Cells = null;
        }

        /// <summary>
        ///     Refreshes this Row within its DataGridView, i.e. it is repainted
        /// </summary>
        public void Refresh()
        {
            if (IsInView)
            {
                // Invalidate only marks the areas, and Update on each panel then paints them at
                // once instead of waiting for the next paint cycle.
                Invalidate();
                if (DataGridView.FrozenPanel != null)
                {
                    DataGridView.FrozenPanel.Update();
                }
                if (DataGridView.ScrollingPanel != null)
                {
                    DataGridView.ScrollingPanel.Update();
                }
            }
        }

        public Rectangle? ViewBounds(DataPanel dataPanel)
        {
            if (dataPanel == null)
            {
                return null;
            }

            // The rectangle starts at the first view column's ViewX and spans the summed widths of
            // the panel's view columns. With widths of 50 and 80 starting at ViewX 0, the result
            // is (0, ViewY, 130, Height). First throws if the panel has no view columns.
            int x = dataPanel.ViewColumns.First().ViewX;
            int y = ViewY;
            int width = dataPanel.ViewColumns.Sum(column => column.Width);

            return new Rectangle(x, y, width, this.Height);
        }
        #endregion Methods
    }
}
