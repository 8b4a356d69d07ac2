/*
 * Immutable event data that carries a cell's column and row index. The internal constructor copies
 * both indexes from a cell, and the public one checks them before storing. After construction, the
 * indexes can only be read.
 */
using SYDAFEN.Mobile.Grid.Cells;
using System;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    public class DataGridViewCellEventArgs : EventArgs
    {
        #region Fields
        private readonly int _columnIndex;

        private readonly int _rowIndex;
        #endregion Fields

        #region Constructors and Destructors
        internal DataGridViewCellEventArgs(DataGridViewCell cell)
            : this(cell.ColumnIndex, cell.RowIndex)
        {
        }

        public DataGridViewCellEventArgs(int columnIndex, int rowIndex)
        {
            // -1 is the lowest index accepted. For example, (-1, 0) is valid, while (-2, 0) throws
            // an ArgumentOutOfRangeException naming the bad argument.
            if (columnIndex < -1)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            if (rowIndex < -1)
            {
                throw new ArgumentOutOfRangeException("rowIndex");
            }

            _columnIndex = columnIndex;
            _rowIndex = rowIndex;
        }
        #endregion Constructors and Destructors

        #region Public Properties
        public int ColumnIndex
        {
            get
            {
                return _columnIndex;
            }
        }

        public int RowIndex
        {
            get
            {
                return _rowIndex;
            }
        }
        #endregion Public Properties
    }
}
