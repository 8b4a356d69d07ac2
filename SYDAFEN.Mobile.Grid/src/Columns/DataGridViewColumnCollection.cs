/*
 * Ordered column list that keeps each column's Index and X offset consistent as columns are added,
 * inserted or removed. Add links a column to the grid, puts its control in the frozen or scrolling
 * panel and creates its header cell. base.Add then goes through InsertItem, which lays out X and
 * resets the cached frozen and scrolling flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Mobile.Grid.Cells;

namespace SYDAFEN.Mobile.Grid.Columns
{
    using System.Collections.ObjectModel;

    public class DataGridViewColumnCollection : Collection<DataGridViewColumn>
    {
        private readonly DataGridView _dataGridView;

        /// <summary>
        /// The cached flags are filled on first read and reset whenever columns are inserted,
        /// removed or cleared; the width is summed again on every read.
        /// </summary>
        private bool? _hasFrozenColumns;

        private bool? _hasScrollingColumns;

        private int? _width;

        public DataGridViewColumnCollection(DataGridView dataGridView)
        {
            _dataGridView = dataGridView;
        }

        public bool HasFrozenColumns
        {
            get
            {
                // The nullable cache stores a false result too, so Any runs only once between
                // resets.
                return
                    (_hasFrozenColumns ??
                     (_hasFrozenColumns = this.Any(column => column.IsFrozen))).GetValueOrDefault();
            }
        }

        public bool HasScrolllingColumns
        {
            get
            {
                return
                    (_hasScrollingColumns ??
                     (_hasScrollingColumns = this.Any(column => column.IsScrolling))).GetValueOrDefault();
            }
        }

        public int Width
        {
            get
            {
                // Only visible columns count, so widths 100 (visible), 50 (hidden) and 80
                // (visible) give 180.
                return (_width = this.Where(col => col.Visible).Sum(col => col.Width)).GetValueOrDefault();
            }
        }

        public void Add(DataGridViewColumn col)
        {
            col.DataGridView = _dataGridView;
            if (col.Control != null)
                col.Control.Parent = col.IsFrozen ? _dataGridView.FrozenPanel : (System.Windows.Forms.Control)_dataGridView.ScrollingPanel;
            col.HeaderCell = new DataGridViewColumnHeaderCell(col, col.HeaderPanel);
            // base.Add calls InsertItem with index Count, which sets Index again and computes X
            // from the previous column.
            col.Index = Count;

            base.Add(col);
        }

        protected override void ClearItems()
        {
            // Each column is disposed before the list is emptied.
            this.ForEach(col => col.Dispose());
            base.ClearItems();
            _hasFrozenColumns = null;
            _hasScrollingColumns = null;
        }

        protected override void InsertItem(int index, DataGridViewColumn column)
        {
            column.DataGridView = _dataGridView;
            column.Index = index;
            // Later positions take their X from the loop below.
            if (index == 0)
                column.X = 0;
            base.InsertItem(index, column);
            _hasFrozenColumns = null;
            _hasScrollingColumns = null;
            // The loop starts at index, or at the second column when inserting at 0, so every
            // later column gets its X and Index recomputed.
            for (int i = Math.Max(index, 1); i < Count; i++)
            {
                var prevCol = this[i - 1];
                var col = this[i];
                // X sums every earlier width, hidden columns included. With widths 100 and 60,
                // inserting a width-40 column at 1 gives X values 0, 100 and 140.
                col.X = prevCol.X + prevCol.Width;
                col.Index = i;
            }
        }

        protected override void RemoveItem(int index)
        {
            // The width is read before removal, because the item is gone afterwards.
            var width = this[index].Width;
            base.RemoveItem(index);
            _hasFrozenColumns = null;
            _hasScrollingColumns = null;
            for (int i = index; i < Count; i++)
            {
                var col = this[i];
                // With widths 100, 60 and 80, removing index 1 moves the last column from X 160 to
                // 100 and from Index 2 to 1.
                col.X -= width;
                col.Index -= 1;
            }
        }
    }
}
