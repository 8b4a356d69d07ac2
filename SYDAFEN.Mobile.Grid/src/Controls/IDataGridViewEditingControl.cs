/*
 * Contract for a control that edits a grid cell in place. It links the control to its grid and row
 * and carries the formatted value and a changed flag. It lets the grid style the control, ask
 * whether it wants a key, read the value for an error context and prepare it for editing.
 */
using System.Windows.Forms;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Enums;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;
using DataGridViewCellStyle = SYDAFEN.Mobile.Grid.Cells.DataGridViewCellStyle;
using DataGridViewDataErrorContexts = SYDAFEN.Mobile.Grid.Enums.DataGridViewDataErrorContexts;

namespace SYDAFEN.Mobile.Grid.Controls
{
	public interface IDataGridViewEditingControl
	{
		DataGridView EditingControlDataGridView { get; set; }

		object EditingControlFormattedValue { get; set; }

		int EditingControlRowIndex { get; set; }

		bool EditingControlValueChanged { get; set; }

		Cursor EditingPanelCursor { get; }

		bool RepositionEditingControlOnValueChange { get; }

		void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle);

		bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey);

		object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context);

		void PrepareEditingControlForEdit(bool selectAll);
	}
}
