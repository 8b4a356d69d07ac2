/*
 * Data panel that moves its view origin when a scroll event for its own grid arrives. OnLoad
 * subscribes OnScroll, which picks the new origin cell, then restores current-cell display and
 * focus under a wait cursor. InnerSetViewOrigin forwards only origins up to the maximum scrolling
 * column, and it just repaints when there are no rows.
 */
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.EventAggregator.Scrolling;
using SYDAFEN.Mobile.Grid.Row;
using System;
using System.Linq;

namespace SYDAFEN.Mobile.Grid.Panels
{
	public class ScrollingDataPanel : DataPanel
	{
		protected override void InnerSetViewOrigin(DataGridViewCell viewOrigin, bool force)
		{
			if (Rows.Any())
			{
				if (viewOrigin.PanelColumnIndex <= DataGridView.MaxScrollingPanelColumnIndex)
				{
					base.InnerSetViewOrigin(viewOrigin, force);
				}
			}
			else
			{
				Invalidate();
			}
		}

		public override void OnLoad()
		{
			ScrollChange.Subscribe(OnScroll);
		}

		public void OnScroll(ScrollPayload payload)
		{
			if (DataGridView.Name == payload.GridId && FirstViewRow != null)
			{
				if (DataGridView.HasHorizontalScrollBar && payload.IsHorizontal ||
					DataGridView.HasVerticalScrollBar && !payload.IsHorizontal)
				{
					_WaitCursor.Wait();
					// Horizontal: Location indexes the first row's scrolling cells, capped, so 9
					// with a maximum of 5 picks index 5. Vertical: the last row whose Index is at
					// most Location, in the current origin column.
					DataGridView.SetScrollOrigin(payload.IsHorizontal ?
													FirstViewRow.Cells.Where(cell => cell.IsScrolling).ToList()[payload.Location > DataGridView.MaxScrollingPanelColumnIndex ?
																															DataGridView.MaxScrollingPanelColumnIndex :
																															payload.Location] :
													Rows.Last(row => row.Index <= payload.Location).Cells[ViewOrigin.ColumnIndex]);
					if (CurrentCell != null)
					{
						if (CurrentCell.OwningPanel != DataGridView.FrozenPanel || !payload.IsHorizontal)
						{
							DataGridView.ShowCurrentCell(CurrentCell.IsEditable);
						}
					}

					if (CurrentCell == null || CurrentCell.OwningPanel == DataGridView.ScrollingPanel)
					{
						DataGridView.Focus();
					}

					if (CurrentCell != null && CurrentCell.OwningPanel == DataGridView.ScrollingPanel && CurrentCell.IsInView && CurrentCell.Control != null)
					{
						// Deferred so the control takes focus after the grid's Focus call above.
						BeginInvoke(new Func<bool>(CurrentCell.Control.Focus));
					}

					_WaitCursor.Default();
				}
			}
		}
	}
}
