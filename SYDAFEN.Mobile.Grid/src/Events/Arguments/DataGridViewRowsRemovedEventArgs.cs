/*
 * Event data for a run of removed rows, given by first index and count and checked when
 * constructed.
 */
using System;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    public class DataGridViewRowsRemovedEventArgs : EventArgs
    {
        private readonly int _rowCount;

        private readonly int _rowIndex;

        public DataGridViewRowsRemovedEventArgs(int rowIndex, int rowCount)
        {
            // The index must be 0 or more and the count at least 1, so (3, 0) throws for rowCount.
            if (rowIndex < 0)
            {
                throw new ArgumentOutOfRangeException("rowIndex");
            }

            if (rowCount < 1)
            {
                throw new ArgumentOutOfRangeException("rowCount");
            }

            _rowIndex = rowIndex;
            _rowCount = rowCount;
        }

        public int RowCount { get { return _rowCount; }}

        public int RowIndex { get { return _rowIndex; }}
    }
}
