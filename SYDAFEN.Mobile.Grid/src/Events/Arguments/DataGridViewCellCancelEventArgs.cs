using System;
using System.ComponentModel;
using SYDAFEN.Mobile.Grid.Cells;

namespace SYDAFEN.Mobile.Grid.Events.Arguments {
	/// <summary>
	/// Provides data for the following events:
	///		CellBeginEdit
	///		RowValidating
	///		ColumnValidating
	///		CellValidating
	/// </summary>
	public class DataGridViewCellCancelEventArgs : CancelEventArgs {
		private readonly int _columnIndex;
		private readonly int _rowIndex;

		/// <summary>
		/// Copies the cell's column and row index, so the same range check applies and a cell with
		/// an index below -1 throws.
		/// </summary>
		internal DataGridViewCellCancelEventArgs( DataGridViewCell cell )
			: this( cell.ColumnIndex, cell.RowIndex ) {
		}

		/// <summary>
		/// Initializes a new instance of the DataGridViewCellCancelEventArgs class.
		/// </summary>
		/// <param name="columnIndex">The column index of the cell that the event occurred on</param>
		/// <param name="rowIndex">The row index of the cell that the event occurred on</param>
		public DataGridViewCellCancelEventArgs( int columnIndex, int rowIndex ) {
			// -1 is accepted for either index so a whole row or a whole column can be reported;
			// anything lower throws.
			if( columnIndex < -1 ) {
				throw new ArgumentOutOfRangeException( "columnIndex" );
			}
			if( rowIndex < -1 ) {
				throw new ArgumentOutOfRangeException( "rowIndex" );
			}
			_columnIndex = columnIndex;
			_rowIndex    = rowIndex;
		}

		/// <summary>
		/// The column index of the cell that the event occurred on.
		/// </summary>
		public int ColumnIndex {
			get {
				return _columnIndex;
			}
		}

		/// <summary>
		/// The row index of the cell that the event occurred on.
		/// </summary>
		public int RowIndex {
			get {
				return _rowIndex;
			}
		}
	}
}
