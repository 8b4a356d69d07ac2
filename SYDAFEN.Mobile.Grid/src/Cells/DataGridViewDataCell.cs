/*
 * A data cell that manages the column's bindable control around the base enter and leave. On enter
 * it binds the control to the row's item, if not already bound, before the base logic runs. On
 * leave it unbinds the control before the base leave checks for undo.
 */
using SYDAFEN.Common.UI.Core;

namespace SYDAFEN.Mobile.Grid.Cells
{
	using SYDAFEN.Mobile.Grid.Columns;
	using SYDAFEN.Mobile.Grid.Panels;
	using SYDAFEN.Mobile.Grid.Row;

	public class DataGridViewDataCell : DataGridViewCell
	{
		#region Constructors Destructors

		public DataGridViewDataCell( DataGridViewColumn owningColumn, DataGridViewRow owningRow, DataGridViewPanel owningPanel)
			: base( owningColumn, owningRow, owningPanel )
		{
		}

		#endregion

		#region Methods

		public override void OnEnter( int rowIndex, bool throughMouse )
		{
			var bindable = Control as IBind;
			// Skips binding when the control is not IBind, is already bound, or the row has no
			// item.
			if( bindable != null && !bindable.IsBound && OwningRow.DataBoundItem != null )
			{
				bindable.Bind( OwningRow.DataBoundItem );
			}
			base.OnEnter( rowIndex, throughMouse );
		}

		public override void OnLeave( int rowIndex )
		{
			var bindable = Control as IBind;
			if( bindable != null )
			{
				bindable.UnBind();
			}
			base.OnLeave( rowIndex );
		}

		#endregion
	}
}
