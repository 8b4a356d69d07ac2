/*
 * Immutable event data giving the index of the first added row and how many rows were added, both
 * fixed when the arguments are constructed.
 */
using System;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    /// <summary>
    /// Provides data for the RowsAdded event.
    /// </summary>
    public class DataGridViewRowsAddedEventArgs : EventArgs
    {
        #region Fields

        private readonly int _rowCount;
        private readonly int _rowIndex;

        #endregion

        #region Constructors

        public DataGridViewRowsAddedEventArgs(int rowIndex, int rowCount)
        {
            _rowIndex = rowIndex;
            _rowCount = rowCount;
        }

        #endregion

        #region Properties

        public int RowCount
        {
            get { return _rowCount; }
        }

        public int RowIndex
        {
            get { return _rowIndex; }
        }

        #endregion
    }
}
