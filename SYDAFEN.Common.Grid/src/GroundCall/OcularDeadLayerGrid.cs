/*
 * Enables or disables ocular layer cells in pairs, depending on whether data has been entered.
 * Every time a row is coloured, the states of all rows are worked out again. The first column is
 * always disabled, and the last column is never changed here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class OcularDeadLayerGrid : SelfTrackingGridView<IdSelfTrackingCollection<OcularLayerVm>, OcularLayerVm>
    {
        private const int _START_COL_INDEX = 1;

        public override bool ColorRow(int rowIndex)
        {
            for (var i = 0; i < RowCount; i++)
            {
                SetRowCellsEnabledState(i);
            }

            return base.ColorRow(rowIndex);
        }

        /// <summary>
        /// Columns from index 1 up to the second-to-last are read in reverse and taken two at a
        /// time. The first pair holding any value enables itself and every pair to its left.
        /// Example with data columns 1–8 and a value only in column 3: (8,7) and (6,5) stay
        /// disabled, and (4,3) and (2,1) are enabled. Then (6,5), the last empty pair met, is
        /// enabled again.
        /// </summary>
        private void SetRowCellsEnabledState(int rowIndex)
        {
            if (RowCount > rowIndex)
            {
                var enabled = false;
                var cells = Rows[rowIndex].Cells.Cast<DataGridViewCell>()
                    .Skip(_START_COL_INDEX)
                    .Reverse().Skip(1).ToList();
                var lastRow = default(IEnumerable<DataGridViewCell>);
                var foreColor = RowForeColor(rowIndex);
                var backColor = RowBackColor(rowIndex);
                while (cells.Any())
                {
                    var set = cells.Take(2).ToList();
                    cells = cells.Skip(2).ToList();
                    // Once enabled turns true it stays true for all remaining pairs to the left.
                    enabled = enabled || set.Any(cell => cell.Value != null);
                    set.ForEach(cell => ToggleCellEnabledState(cell, enabled, foreColor, backColor));
                    if (!enabled)
                    {
                        lastRow = set;
                    }
                }

                // lastRow is the empty pair right beside the filled ones, or the leftmost pair
                // when the row is empty, so there is always a next pair to fill.
                if (lastRow != null)
                {
                    lastRow.ForEach(cell => ToggleCellEnabledState(cell, true, foreColor, backColor));
                }

                ToggleCellEnabledState(this[0, rowIndex], false, foreColor, backColor);
            }
        }
    }
}
