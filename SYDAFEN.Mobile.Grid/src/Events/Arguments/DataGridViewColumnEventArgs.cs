/*
 * Event data that carries one grid column. The constructor rejects null, and the column is then
 * exposed through its ColumnMetadata type.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Mobile.Grid.Columns;
using System;

namespace SYDAFEN.Mobile.Grid.Events.Arguments
{
    public class DataGridViewColumnEventArgs : EventArgs
    {
        #region Fields
        private readonly ColumnMetadata _dataGridViewColumn;
        #endregion Fields

        #region Constructors and Destructors
        public DataGridViewColumnEventArgs(DataGridViewColumn dataGridViewColumn)
        {
            if (dataGridViewColumn == null)
            {
                throw new ArgumentNullException("dataGridViewColumn");
            }

            // A DataGridViewColumn is stored in a ColumnMetadata field, so callers of Column see
            // only the metadata view of the column.
            _dataGridViewColumn = dataGridViewColumn;
        }
        #endregion Constructors and Destructors

        #region Public Properties
        public ColumnMetadata Column
        {
            get
            {
                return _dataGridViewColumn;
            }
        }
        #endregion Public Properties
    }
}
