/*
 * CodeButton that acts as a grid editing control and passes its key events to the owning grid. It
 * records the grid as focused on its MetadataForm and repaints with the selected theme colours on
 * focus changes. Most editing-control members are fixed values or empty stubs. Its own
 * text-changed handler stays unsubscribed except between AttachTextChangedHandler(true) and
 * AttachTextChangedHandler(false).
 */
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Enums;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;
using DataGridViewCellStyle = SYDAFEN.Mobile.Grid.Cells.DataGridViewCellStyle;
using DataGridViewDataErrorContexts = SYDAFEN.Mobile.Grid.Enums.DataGridViewDataErrorContexts;

namespace SYDAFEN.Mobile.Grid.Controls
{
    using System;

    public class DataGridViewCodeButton : CodeButton, IDataGridViewEditingControl
    {
        public DataGridViewCodeButton()
        {
            Visible = false;
            // Every key-up is forwarded to the grid through OnKeyUp.
            KeyUp += OnKeyUp;
			// The button starts with OnTextChanged unsubscribed; only AttachTextChangedHandler
			// adds it.
			TextChanged -= OnTextChanged;
        }

        public DataGridViewCodeButton(DataGridView dataGridView)
            : this()
        {
            // The key and focus handlers dereference EditingControlDataGridView, so the
            // parameterless constructor's caller must assign it before the button gets focus or
            // input.
            EditingControlDataGridView = dataGridView;
        }

        public bool Undoing { get; set; }		

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {				
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return false;
        }

        public Cursor EditingPanelCursor { get; private set; }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The formatted value is the current Text, whatever the context.
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        /// <summary>
        /// Hooks the button's own text-changed handling while its cell is being edited.
        /// </summary>
        public void AttachTextChangedHandler(bool attach)
        {
            // Each call with true adds one subscription, so calls should alternate with false.
            if (attach)
            {
                TextChanged += OnTextChanged;
            }
            else
            {
                TextChanged -= OnTextChanged;
            }
        }

        protected override void OnGotFocus(object sender, EventArgs e)
        {
            base.OnGotFocus(sender, e);

            // Marks this grid as the focused one on its MetadataForm, where it has one.
            MetadataForm metadataForm = EditingControlDataGridView.GetParentOfType<MetadataForm>();
            if (metadataForm != null)
                metadataForm.FocusedMetadataGridView = EditingControlDataGridView;
            
            // Runs after the focused grid is recorded on the form.
            PaintSelected();
        }
		
        protected override void OnKeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(sender, e);
            // Keys that the base CodeButton already handled are not passed on to the grid.
            if (!e.Handled)
            {
                EditingControlDataGridView.OnKeyDown(sender, e);
            }
        }

        protected virtual void OnKeyUp(object sender, KeyEventArgs e)
        {
            EditingControlDataGridView.OnKeyUp(sender, e);
        }

        protected override void OnLostFocus(object sender, EventArgs e)
        {
            MetadataForm metadataForm = EditingControlDataGridView.GetParentOfType<MetadataForm>();
            // The form's focused grid is cleared only when this grid is on its last section.
            if (EditingControlDataGridView.IsOnLastSection && metadataForm != null)
                metadataForm.FocusedMetadataGridView = null;
            
            // Repainting is posted rather than run inline, and base focus-loss handling is not
            // called.
            BeginInvoke(new Action(PaintSelected));
        }
		
        /// <summary>
        /// Empty override, so undo does nothing on this button.
        /// </summary>
        protected override void OnUndo()
        {
        }		

        private void PaintSelected()
        {
            BackColor = Theme.SelectedBackColor;
            ForeColor = Theme.ReverseForeColor;
            // Invalidate forces a redraw with the new colours.
            Invalidate();
        }
    }
}
