/*
 * A data cell whose editor is the column's tree-stance button. It reads codes, descriptions and
 * values from its CodeButtonColumn. Clicking only makes it the current cell. Entering runs the
 * base enter first and then focuses the button and attaches its text-changed handler. Leaving
 * detaches the handler before the base leave.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Mobile.Grid.Cells
{
	using SYDAFEN.Mobile.Grid.Columns;
	using SYDAFEN.Mobile.Grid.Controls;
	using SYDAFEN.Mobile.Grid.Events.Arguments;
	using SYDAFEN.Mobile.Grid.Panels;
	using SYDAFEN.Mobile.Grid.Row;

	public class TreeStanceButtonCell : BaseButtonCell
	{
		#region Fields

		private CodeButtonColumn _column;

		#endregion

		#region Constructors Destructors

		public TreeStanceButtonCell( DataGridViewColumn owningColumn, DataGridViewRow owningRow, DataGridViewPanel owningPanel )
			: base( owningColumn, owningRow, owningPanel )
		{
		}

		#endregion

		#region Properties

		private IEnumerable<Code> Codes
		{
			get
			{
				return Column.Codes;
			}
		}

		private CodeButtonColumn Column
		{
			get
			{
				// Casts the owning column once and caches it. The cast throws if the owning column
				// is not a CodeButtonColumn.
				return _column ?? ( _column = (CodeButtonColumn)OwningColumn );
			}
		}

		protected IEnumerable<string> Descriptions
		{
			get
			{
				return Column.Descriptions;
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
			// Does not call the base OnClick, so neither grid focus nor CellClick happens here.
			// Only a read-only cell in turbo mode is left uncurrent.
			if( !ReadOnly || !OwningColumn.DataGridView.TurboMode )
			{
				DataGridView.CurrentCell = this;
			}
		}

		public override void OnEnter( int rowIndex, bool throughMouse )
		{
			// The base call binds and places the control before the button is focused.
			base.OnEnter( rowIndex, throughMouse );

			if (Control != null && !ReadOnly && !DataGridView.ReadOnly && Visible)
			{
				// The cast assumes the column's control is a tree-stance button.
				var button = (DataGridViewTreeStanceButton)Control;
				button.Focus();
				button.AttachTextChangedHandler(true);
			}
		}

		public override void OnLeave( int rowIndex )
		{
			// Detaches before the base leave unbinds the control and checks for undo.
			if ( Control != null && !ReadOnly && !DataGridView.ReadOnly && Visible )
			{
				var button = (DataGridViewTreeStanceButton)Control;
				button.AttachTextChangedHandler(false);
			}

			base.OnLeave( rowIndex );
		}

		#endregion
	}
}
