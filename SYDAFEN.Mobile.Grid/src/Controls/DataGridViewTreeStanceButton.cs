/*
 * A tree-stance button that serves as the grid's in-cell editor and starts hidden. Most interface
 * members are stored properties or no-ops, and the grid reads Text as the formatted value.
 * Key-down reaches the owning grid only when the base left it unhandled, while key-up always does.
 * Gaining focus marks the grid as focused on an enclosing MetadataForm, and losing focus clears
 * that only on the last section. Both repaint in the selected colours. EditingControlDataGridView
 * must be set before any focus or key event, because those handlers read it without a null check.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Enums;
using System;
using System.Windows.Forms;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;
using DataGridViewCellStyle = SYDAFEN.Mobile.Grid.Cells.DataGridViewCellStyle;
using DataGridViewDataErrorContexts = SYDAFEN.Mobile.Grid.Enums.DataGridViewDataErrorContexts;

namespace SYDAFEN.Mobile.Grid.Controls
{
	public class DataGridViewTreeStanceButton : TreeStanceButton, IDataGridViewEditingControl
	{
		public DataGridViewTreeStanceButton()
		{
			Visible = false;
			// OnKeyUp is virtual, so this subscription also calls any override in a subclass.
			KeyUp += OnKeyUp;
			// Removes the base text-changed handler so text changes have no effect until
			// AttachTextChangedHandler(true) subscribes it again.
			TextChanged -= base.OnTextChanged;
		}

		public DataGridViewTreeStanceButton(DataGridView dataGridView) : this()
		{
			EditingControlDataGridView = dataGridView;
		}

		public bool Undoing { get; set; }

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) { }

		public DataGridView EditingControlDataGridView { get; set; }

		public object EditingControlFormattedValue { get; set; }

		public int EditingControlRowIndex { get; set; }

		public bool EditingControlValueChanged { get; set; }

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) { return false; }

		public Cursor EditingPanelCursor { get; private set; }

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) { return Text; }

		public void PrepareEditingControlForEdit(bool selectAll) { }

		public bool RepositionEditingControlOnValueChange { get { return false; } }

		/// <summary>
		/// Hooks the button's text-changed handling while its cell is being edited.
		/// </summary>
		public void AttachTextChangedHandler(bool attach)
		{
			if (attach)
			{
				// Subscribing with += does not check for duplicates, so calling this with true
				// twice runs the handler twice per change.
				TextChanged += base.OnTextChanged;
			}
			else
			{
				TextChanged -= base.OnTextChanged;
			}
		}

		protected override void OnGotFocus(object sender, EventArgs e)
		{
			base.OnGotFocus(sender, e);
			MetadataForm metadataForm = (this as IDataGridViewEditingControl).EditingControlDataGridView.GetParentOfType<MetadataForm>();
			if (metadataForm != null)
			{
				metadataForm.FocusedMetadataGridView = (this as IDataGridViewEditingControl).EditingControlDataGridView;
			}
			PaintSelected();
		}

		protected override void OnKeyDown(object sender, KeyEventArgs e)
		{
			base.OnKeyDown(sender, e);

			if (!e.Handled)
			{
				(this as IDataGridViewEditingControl).EditingControlDataGridView.OnKeyDown(sender, e);
			}
		}

		protected virtual void OnKeyUp(object sender, KeyEventArgs e)
		{
			(this as IDataGridViewEditingControl).EditingControlDataGridView.OnKeyUp(sender, e);
		}

		protected override void OnLostFocus(object sender, EventArgs e)
		{
			// On any other section the form keeps this grid as its focused metadata grid.
			if ((this as IDataGridViewEditingControl).EditingControlDataGridView.IsOnLastSection)
			{
				MetadataForm metadataForm = (this as IDataGridViewEditingControl).EditingControlDataGridView.GetParentOfType<MetadataForm>();
				if (metadataForm != null)
				{
					metadataForm.FocusedMetadataGridView = null;
				}
			}
			// Queues the repaint on the message loop so it runs after the focus change finishes,
			// which keeps the selected colours after focus leaves.
			BeginInvoke(new Action(PaintSelected));
		}

		/// <summary>
		/// Overridden empty so an undo request changes nothing in this control.
		/// </summary>
		protected override void OnUndo() { }

		private void PaintSelected()
		{
			BackColor = Theme.SelectedBackColor;
			ForeColor = Theme.ReverseForeColor;
			Invalidate();
		}
	}
}
