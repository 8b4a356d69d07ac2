/*
 * Implements the grid's editing-control contract on top of MetadataTextBox. Every text change
 * flags the value as changed and marks the grid's current cell dirty. Edit preparation is a no-op,
 * and the control never asks to be repositioned.
 */
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Textboxes;
using System;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core.Control
{
    /// <summary>
    /// Text box used as a grid editing control; it reports its text as the formatted value and applies no
    /// cell style.
    /// </summary>
    public class DataGridViewMetadataTextBox : MetadataTextBox, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        /// <summary>
        /// A value written here is kept but never read back by GetEditingControlFormattedValue,
        /// which returns Text.
        /// </summary>
        public object EditingControlFormattedValue { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor { get => Cursor; }
        public IMetadataGridView MetadataGridView { get; set; }
        public bool RepositionEditingControlOnValueChange { get => false; }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // A key the grid wants for itself goes to the grid; every other key stays in the text
            // box.
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            // The grid may not be assigned yet when the text changes, for example while the
            // control is being set up.
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }
    }
}
