/*
 * Carries a data error raised for one grid cell: the exception, the context where it happened, and
 * the cell's column and row indices. The base class checks the indices. ThrowException lets a
 * handler ask for the exception to be rethrown, which is allowed only when an exception is
 * present.
 */
using System;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Enums;

namespace SYDAFEN.Mobile.Grid.Events.Arguments {
	public class DataGridViewDataErrorEventArgs : DataGridViewCellCancelEventArgs {
		private readonly DataGridViewDataErrorContexts _context;
		private readonly Exception _exception;
		private bool _throwException;

		/// <summary>
		/// Takes its column and row indices from the given cell.
		/// </summary>
		public DataGridViewDataErrorEventArgs( Exception exception, DataGridViewCell cell, DataGridViewDataErrorContexts context )
			: this( exception, cell.ColumnIndex, cell.RowIndex, context ) {
		}

		public DataGridViewDataErrorEventArgs( Exception exception, int columnIndex, int rowIndex, DataGridViewDataErrorContexts context )
			: base( columnIndex, rowIndex ) {
			_exception = exception;
			_context   = context;
		}

		public DataGridViewDataErrorContexts Context {
			get {
				return _context;
			}
		}

		public Exception Exception {
			get {
				return _exception;
			}
		}

		public bool ThrowException {
			get {
				return _throwException;
			}
			set {
				// Setting true is accepted only when an exception exists; setting false is always
				// accepted.
				if( value && ( null == _exception ) ) {
					throw new ArgumentException( "_DataGridView  Cannot Throw NullException" );
				}
				_throwException = value;
			}
		}
	}
}
