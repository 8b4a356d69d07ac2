/*
 * Edits the coarse woody debris pieces of one plot measurement along one transect. Each added
 * piece gets the plot measurement and transect ids and the next sequence number, and is also added
 * to the plot measurement's own list. Deleting renumbers the rest. The Shape value enables or
 * disables the Depth and Tilt cells of its row; this check runs when a cell changes, for the new
 * row after an add, and for every loaded row after load. PlotMeasurement and Transect must be set
 * before rows are added.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class CoarseWoodyDebrisPiecesGrid : SelfTrackingGridView<IdSelfTrackingCollection<CoarseWoodyDebrisPiece>, CoarseWoodyDebrisPiece>
    {
        private const string _COL_DEPTH_NAME = "Depth";
        private const string _COL_TILT_NAME = "Tilt";

        public PlotMeasurement PlotMeasurement { get; set; }
        public Transect Transect { get; set; }

        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);
            if (Columns[e.ColumnIndex].DataPropertyName == "Shape")
            {
                var shape = (string)this[e.ColumnIndex, e.RowIndex].Value;
                var foreground = RowForeColor(e.RowIndex);
                var background = RowBackColor(e.RowIndex);
                // Depth is enabled for any non-blank shape except "R"; Tilt for any non-blank
                // shape except "A" and "O". A blank shape disables both, using the row's own
                // colours.
                ToggleCellEnabledState(this[_COL_DEPTH_NAME, e.RowIndex], shape != "R" && !shape.IsNullOrWhiteSpace(), foreground, background);
                ToggleCellEnabledState(this[_COL_TILT_NAME, e.RowIndex], shape != "A" && shape != "O" && !shape.IsNullOrWhiteSpace(), foreground, background);
            }
        }

        protected override void OnItemAdded(int index, CoarseWoodyDebrisPiece coarseWoodyDebrisPiece)
        {
            // The first item added to a placeholder transect flags that transect as new.
            if (Transect.IsPlaceHolder)
            {
                Transect.IsNew = true;
            }

            coarseWoodyDebrisPiece.PlotMeasurementId = PlotMeasurement.Id;
            // Takes one more than the highest sequence number rather than the count, so existing
            // numbers 1, 2 and 5 give 6; an empty collection gives 1.
            coarseWoodyDebrisPiece.SequenceNumber = Collection.Any() ? Collection.Max(cwd => cwd.SequenceNumber) + 1 : 1;
            coarseWoodyDebrisPiece.TransectId = Transect.Id;
            PlotMeasurement.CoarseWoodyDebrisPieces.Add(coarseWoodyDebrisPiece);

            base.OnItemAdded(index, coarseWoodyDebrisPiece);
            var col = Columns.Cast<DataGridViewColumn>().SingleOrDefault(c => c.DataPropertyName == "Shape");
            if (col != null)
            {
                // BeginInvoke runs the shape check after this handler returns, on the last row
                // index (RowCount - 1), so the Depth and Tilt cells of that row get their state.
                BeginInvoke(new Action(() => { OnCellValueChanged(this, new DataGridViewCellEventArgs(col.Index, RowCount - 1)); }));
            }
        }

        protected override void OnItemDeleted(int index)
        {
            // Renumbers 1..Count in collection order, closing the gap left by the deleted item: 1,
            // 2, 3 with 2 deleted becomes 1, 2.
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection[i].SequenceNumber = i + 1;
            }
            base.OnItemDeleted(index);
        }

        public override void OnLoad()
        {
            base.OnLoad();

            BeginInvoke(new Action(() =>
            {
                var col = Columns.Cast<DataGridViewColumn>().SingleOrDefault(c => c.DataPropertyName == "Shape");
                if (col != null)
                {
                    // Stops before RowCount - 1, so the last grid row is not checked here.
                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        OnCellValueChanged(this, new DataGridViewCellEventArgs(col.Index, i));
                    }
                }
            }));
        }
    }
}
