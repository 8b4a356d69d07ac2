/*
 * Immutable event data naming the cell being validated by column index, row index and formatted
 * value, with the cancel flag inherited from CancelEventArgs. Handlers set Cancel to reject the
 * value.
 */
using SYDAFEN.Mobile.Grid.Cells;
using System.ComponentModel;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    /// <summary>
    /// Provides data for the CellValidating event.
    /// </summary>
    public class DataGridViewCellValidatingEventArgs : CancelEventArgs
    {
        #region Fields

        private readonly int _columnIndex;
        private readonly object _formattedValue;
        private readonly int _rowIndex;

        #endregion

        #region Constructors

        /// <summary>
        /// Copies the cell's column, row and formatted value when the arguments are built, so later
        /// changes to the cell are not reflected.
        /// </summary>
        internal DataGridViewCellValidatingEventArgs(DataGridViewCell cell) : this(cell.ColumnIndex, cell.RowIndex, cell.FormattedValue)
        {
        }

        internal DataGridViewCellValidatingEventArgs(int columnIndex, int rowIndex, object formattedValue)
        {
            _rowIndex = rowIndex;
            _columnIndex = columnIndex;
            _formattedValue = formattedValue;
        }

        #endregion

        #region Properties

        public int ColumnIndex
        {
            get { return _columnIndex; }
        }

        public object FormattedValue
        {
            get { return _formattedValue; }
        }

        public int RowIndex
        {
            get { return _rowIndex; }
        }

        #endregion
    }
}
