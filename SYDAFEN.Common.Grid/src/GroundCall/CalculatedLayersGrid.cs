/*
 * Keeps the calculated-layers grid in step with the linked OcularGrid. Entering a cell selects and
 * scrolls to the ocular row whose first-column code matches. F3 asks OcularGrid to copy the
 * current row's code across. OcularGrid must be set before either path runs. Work that changes
 * selection, scrolling or focus is queued with BeginInvoke, so it runs after the current grid
 * event has finished.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class CalculatedLayersGrid : SelfTrackingGridView<IdSelfTrackingCollection<CalculatedLayerVm>, CalculatedLayerVm>
    {
        public OcularLayersGrid OcularGrid { get; set; }

        protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Selection is cleared on both grids first, so that afterwards only the matched ocular
            // row stays highlighted.
            Rows.Cast<DataGridViewRow>().ForEach(r => r.Selected = false);
            var ocularRows = OcularGrid.Rows.Cast<DataGridViewRow>().ToList();
            ocularRows.ForEach(r => r.Selected = false);
            var code = (string)this[0, e.RowIndex].Value;
            if (!code.IsNullOrWhiteSpace())
            {
                // When no ocular row has the same code, the last ocular row is used instead; row
                // is null only when OcularGrid has no rows.
                var row = ocularRows.FirstOrDefault(r => (string)r.Cells[0].Value == code) ?? ocularRows.LastOrDefault();
                if (row != null)
                {
                    BeginInvoke(new Action(() =>
                    {
                        // The row may have left its grid before the queued action runs; its
                        // DataGridView is then null and nothing is done.
                        if (row.DataGridView != null)
                        {
                            // Focus is disallowed on OcularGrid while its row is selected and
                            // scrolled to the top, and allowed again right after.
                            OcularGrid.AllowFocus = false;
                            row.Selected = true;
                            OcularGrid.FirstDisplayedScrollingRowIndex = row.Index;
                            OcularGrid.AllowFocus = true;
                        }
                    }));
                }
            }

            base.OnCellEnter(sender, e);

            // Focus comes back to this grid only when it is visible, not already focused and
            // allowed to take focus.
            if (Visible && !this.Focused && AllowFocus)
            {
                BeginInvoke(new Action(() =>
                {
                    this.Focus();
                }));
            }
        }

        protected override bool OnF3()
        {
            if (CurrentRow != null)
            {
                // The ocular selection is captured before the queued work clears it, so it can be
                // restored after the copy; SingleOrDefault throws if more than one ocular row is
                // selected.
                var ocularRow = OcularGrid.SelectedRows.Cast<DataGridViewRow>().SingleOrDefault();
                BeginInvoke(new Action(() =>
                {
                    OcularGrid.SelectedRows.Cast<DataGridViewRow>().ForEach(r => r.Selected = false);
                    this.SelectedRows.Cast<DataGridViewRow>().ForEach(r => r.Selected = false);
                    OcularGrid.CopyCalculatedToOcular((string)this[0, this.CurrentRow.Index].Value);

                    if (ocularRow != null)
                    {
                        ocularRow.Selected = true;
                    }
                }));
            }

            // F3 is reported as handled whether or not a row was current.
            return true;
        }
    }
}
