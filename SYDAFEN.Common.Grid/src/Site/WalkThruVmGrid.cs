/*
 * Tunes a tracked grid of walk-through rows so that edits in the first two columns repaint their
 * row, a cell emptied before Escape becomes 0, and new rows start with all four pins at zero.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Windows.Forms;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Grid.Site
{
    public class WalkThruVmGrid : SelfTrackingGridView<SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<WalkThruVm>, WalkThruVm>
    {
        protected override void OnCellValueChanged(object sender,  DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);
            // Repainting waits for base handling and needs the current row to carry a bound item.
            if (e.ColumnIndex <= 1 && CurrentRow != null && CurrentRow.DataBoundItem!=null )
            {
                InvalidateRow(e.RowIndex);
            }
        }


        protected override bool OnEscapeKey()
        {
            // Checks the cell's edited text rather than its stored Value, so a cleared but
            // uncommitted cell is set to 0 before the base Escape handling runs.
            if (CurrentCell.EditedFormattedValue.ToString() == String.Empty)
            {
                CurrentCell.Value = 0;
            }

            return base.OnEscapeKey();
        }

        protected override void OnItemAdded(int index,  WalkThruVm walkThru)
        {
            walkThru.Pin1 = walkThru.Pin2 = walkThru.Pin3 = walkThru.Pin4 = 0;

            base.OnItemAdded(index, walkThru);
        }
    }
}
