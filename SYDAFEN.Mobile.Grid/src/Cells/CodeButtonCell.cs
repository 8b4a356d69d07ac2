/*
 * A data cell whose editor is the column's code button. Clicking only makes it the current cell.
 * Entering runs the base enter first, which binds, places and schedules showing of the shared
 * control, and then focuses the button and attaches its text-changed handler. Leaving detaches
 * that handler before the base leave unbinds the control and records undo.
 */
using System.Collections.Generic;

namespace SYDAFEN.Mobile.Grid.Cells
{
	using SYDAFEN.Mobile.Grid.Columns;
	using SYDAFEN.Mobile.Grid.Controls;
	using SYDAFEN.Mobile.Grid.Events.Arguments;
	using SYDAFEN.Mobile.Grid.Panels;
	using SYDAFEN.Mobile.Grid.Row;

	public class CodeButtonCell : BaseButtonCell
	{
		#region Fields

		private CodeButtonColumn _column;

		#endregion

		#region Constructors Destructors

		public CodeButtonCell( DataGridViewColumn owningColumn, DataGridViewRow owningRow, DataGridViewPanel owningPanel )
			: base( owningColumn, owningRow, owningPanel )
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Casts the owning column once and caches it. The cast throws if the owning column is not
		/// a CodeButtonColumn.
		/// </summary>
		private CodeButtonColumn Column
		{
			get
			{
				return _column ?? ( _column = (CodeButtonColumn) OwningColumn );
			}
		}

		public bool IsToggle
		{
			get
			{
				return Column.IsToggle;
			}
		}

		protected IEnumerable<string> Values
		{
			get
			{
				return Column.Values;
			}
		}

		#endregion

		#region Methods

		public override void OnClick( DataGridViewCellEventArgs e )
		{
			// Does not call the base OnClick, so the grid is not focused and no CellClick is
			// raised. Only a read-only cell in turbo mode is left uncurrent.
			if( !ReadOnly || !OwningColumn.DataGridView.TurboMode )
			{
				DataGridView.CurrentCell = this;
			}
		}

		public override void OnEnter( int rowIndex, bool throughMouse )
		{
			// The base call must come first: it binds and positions the control that the button
			// code then focuses.
			base.OnEnter( rowIndex, throughMouse );

			if (Control != null && !ReadOnly && !DataGridView.ReadOnly && Visible)
			{
				var button = (DataGridViewCodeButton)Control;
				button.Focus();
				button.AttachTextChangedHandler(true);
			}
		}

		public override void OnLeave( int rowIndex )
		{
			// Detaching before the base call keeps the handler from seeing text changes while the
			// control is unbound.
			if ( Control != null && !ReadOnly && !DataGridView.ReadOnly && Visible )
			{
				var button = (DataGridViewCodeButton)Control;
				button.AttachTextChangedHandler(false);
			}

			base.OnLeave( rowIndex );
		}

		#endregion
	}
}
