/*
 * The data panel for the frozen part of the grid, which follows scroll notifications from the
 * grid's scroll event stream. OnLoad subscribes OnScroll, so scrolls are handled only after the
 * panel loads. On a vertical scroll of this grid, the panel realigns its first visible row with
 * the scroll position. It then moves keyboard focus back to the grid, or to the editor control of
 * a frozen current cell.
 */
using SYDAFEN.Mobile.Grid.EventAggregator.Scrolling;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using System;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.Mobile.Grid.Panels
{
    public class FrozenDataPanel : DataPanel
    {
        #region Public Methods and Operators
        public override void OnLoad()
        {
            //订阅滚动事件
            this.ScrollChange.Subscribe(OnScroll);
        }

        /// <summary>
        /// Payloads from other grids are ignored by comparing the grid's Name with payload.GridId
        /// in each of the three checks.
        /// </summary>
        public void OnScroll(ScrollPayload payload)
        {
            //垂直滚动
            if (!payload.IsHorizontal && DataGridView.HasVerticalScrollBar && DataGridView.Name == payload.GridId && Rows.Any())
            {
                // _WaitCursor.Wait and _WaitCursor.Default bracket the origin change, and both
                // always run together here.
                _WaitCursor.Wait();
                // The origin becomes the first cell of the last row whose Index is at or below the
                // scroll location. With rows 0 to 9 and a Location of 4, row 4 becomes the origin.
                // If no row qualifies, Last throws.
                ViewOrigin = Rows.Last(row => row.Index <= payload.Location).Cells[0];
                _WaitCursor.Default();
            }
            // The grid takes focus when there is no current cell or when the current cell belongs
            // to the frozen panel.
            if (DataGridView.Name == payload.GridId && (this.CurrentCell == null || this.CurrentCell.OwningPanel == this.DataGridView.FrozenPanel))
            {
                DataGridView.Focus();
            }
            //update the control with the focus
            if (DataGridView.Name == payload.GridId && this.CurrentCell != null && this.CurrentCell.OwningPanel == this.DataGridView.FrozenPanel && CurrentCell.IsInView && CurrentCell.Control != null)
            {
                // The editor's Focus is queued with BeginInvoke, so it runs after this handler and
                // after the grid's own Focus call above. Otherwise the grid would keep the focus.
                this.BeginInvoke(new Func<bool>(this.CurrentCell.Control.Focus));
            }
        }
        #endregion Public Methods and Operators
    }
}
