/*
 * Keeps this grid of calculated layers in step with a linked grid of ocular layers. Entering a
 * cell clears the selection in both grids, then selects and scrolls to the ocular row whose first
 * cell matches this row's code. F3 passes the current row's code to
 * OcularGrid.CopyCalculatedToOcular and afterwards restores the ocular selection that was captured
 * before the copy. OcularGrid must be assigned before either handler runs.
 */
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;
using System;
using System.Linq;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class CalculatedLayersGrid : SelfTrackingGridView<IdSelfTrackingCollection<CalculatedLayerVm>, CalculatedLayerVm>
    {
        /// <summary>
        /// Грид со слоями окуляра
        /// </summary>
        public OcularLayersGrid OcularGrid { get; set; }

        #region Обработка событий грида

        protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            Rows.Cast<DataGridViewRow>().ForEach(r => r.Selected = false);

            var ocularRows = OcularGrid.Rows.Cast<DataGridViewRow>().ToList();
            ocularRows.ForEach(r => r.Selected = false);

            var code = (string)this[0, e.RowIndex].Value;
            if (!code.IsNullOrWhiteSpace())
            {
                // Rows are matched on the string in their first cell; when none matches, the last
                // ocular row is used, so code "A" against ocular rows "B" and "C" selects "C".
                var row = ocularRows.FirstOrDefault(r =>
                               (string)r.Cells[0].Value == code) ??
                                   ocularRows.LastOrDefault();

                if (row != null)
                {
                    // The selection is deferred to a later message-loop pass, and the row is
                    // checked again there because it may have left its grid in the meantime.
                    BeginInvoke(new Action(() =>
                                               {
                                                   if (row.DataGridView != null)
                                                   {
                                                       // Focus is disabled on the ocular grid only while it
                                                       // selects and scrolls, then enabled again.
                                                       OcularGrid.AllowFocus = false;
                                                       row.Selected = true;
                                                       OcularGrid.FirstDisplayedScrollingRowIndex = row.Index;
                                                       OcularGrid.AllowFocus = true;
                                                   }
                                               }));
                }
            }

            base.OnCellEnter(sender, e);

            if (Visible && !Focused && AllowFocus)
            {
                BeginInvoke(new Action(() => Focus()));
            }
        }

        protected override bool OnF3()
        {
            if (CurrentRow != null)
            {
                // Expects at most one selected ocular row and holds it, or null when none is
                // selected, so it can be reselected after the copy.
                var row = OcularGrid.SelectedRows.Cast<DataGridViewRow>().
                    SingleOrDefault();

                BeginInvoke(new Action(() =>
                                           {
                                               OcularGrid.SelectedRows.Cast<DataGridViewRow>().ForEach(r => r.Selected = false);
                                               SelectedRows.Cast<DataGridViewRow>().ForEach(r => r.Selected = false);

                                               // CurrentRow is read when the deferred action runs,
                                               // not when the key was pressed.
                                               OcularGrid.CopyCalculatedToOcular((string)this[0, CurrentRow.Index].Value);

                                               if (row != null)
                                               {
                                                   row.Selected = true;
                                               }
                                           }));
            }

            // Reports F3 as handled even when there is no current row.
            return true;
        }
        #endregion
    }
}
