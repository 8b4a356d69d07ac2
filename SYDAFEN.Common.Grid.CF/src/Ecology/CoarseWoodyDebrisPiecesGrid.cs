using System;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;

namespace SYDAFEN.Common.Grid.Ecology
{
    /// <summary>
    ///     Grid that displays CoarseWoodyDebrisPieces in a basic data grid view.
    /// </summary>
    public class CoarseWoodyDebrisPiecesGrid : SelfTrackingGridView<IdSelfTrackingCollection<CoarseWoodyDebrisPiece>, CoarseWoodyDebrisPiece>
    {
        #region Constants

        private const string _COL_DEPTH_NAME = "Depth";
        private const string _COL_TILT_NAME = "Tilt";

        #endregion

        #region Public Properties

        public PlotMeasurement PlotMeasurement { get; set; }

        public Transect Transect { get; set; }

        #endregion

        #region Public Methods

        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);
            if (Columns[e.ColumnIndex].DataPropertyName == "Shape")
            {
                // The cast assumes the Shape cell holds a string or null. Any other type would
                // throw here.
                var value = (string) this[e.ColumnIndex, e.RowIndex].Value;
                //ROG is Rough / decomposed. This code should allow the selected depth to be null.
                var rowFore = RowForeColor(e.RowIndex);
                var rowBack = RowBackColor(e.RowIndex);
                // A blank Shape disables both Depth and Tilt. "R" disables only Depth, while "A"
                // or "O" disable only Tilt.
                ToggleCellEnabledState(this[_COL_DEPTH_NAME, e.RowIndex], value != "R" && !value.IsNullOrWhiteSpace(), rowFore, rowBack);
                ToggleCellEnabledState(this[_COL_TILT_NAME, e.RowIndex], value != "A" && value != "O" && !value.IsNullOrWhiteSpace(), rowFore, rowBack);
            }
        }

        protected override void OnItemAdded(int index, CoarseWoodyDebrisPiece coarseWoodyDebrisPiece)
        {
            // Adding a piece to a placeholder transect turns it into a new transect, so the
            // transect is saved along with the piece.
            if (Transect.IsPlaceHolder)
                Transect.IsNew = true;

            coarseWoodyDebrisPiece.PlotMeasurementId = PlotMeasurement.Id;
            // The next number is one past the current maximum, so gaps left by deletes are not
            // reused here. With 1, 2 and 4 present, the new piece gets 5. An empty collection
            // starts at 1.
            coarseWoodyDebrisPiece.SequenceNumber = Collection.Any()
                ? Collection.Max(cwd => cwd.SequenceNumber) +1
                :1;
            coarseWoodyDebrisPiece.TransectId = Transect.Id;
            // The piece is also added to the plot measurement's own list, so both lists hold it.
            PlotMeasurement.CoarseWoodyDebrisPieces.Add(coarseWoodyDebrisPiece);
            base.OnItemAdded(index, coarseWoodyDebrisPiece);

            // SingleOrDefault throws if more than one column is bound to Shape.
            var col = Columns.Cast<DataGridViewColumn>().SingleOrDefault(c => c.DataPropertyName == "Shape");
            if (col != null)
            {
                //Have to do this async to avoid a null pointer exception due to System.Windows.Forms.WIN32 window being 0. This is a workaround that seems to work well.
                BeginInvoke(new Action(() => OnCellValueChanged(this, new DataGridViewCellEventArgs(col.Index, RowCount - 1))));
            }
        }

        protected override void DeleteCurrentRow()
        {
            var coarseWoodyDebrisPiece = (CoarseWoodyDebrisPiece) CurrentRow.DataBoundItem;
            base.DeleteCurrentRow();
            // A piece added in this session is on the plot measurement's own list too (OnItemAdded), and
            // leaving the grid's copy does not mark a new piece deleted, so it leaves that list as well.
            PlotMeasurement.CoarseWoodyDebrisPieces.Remove(coarseWoodyDebrisPiece);
        }

        protected override void OnItemDeleted(int index)
        {
            // Numbers are compacted to 1..Count in collection order. This runs before the base
            // handler sees the delete.
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection[i].SequenceNumber = i + 1;
            }
            base.OnItemDeleted(index);
        }

        public override void OnLoad()
        {
            base.OnLoad();
            BeginInvoke((Action)(() =>
            {
                var col = Columns.Cast<DataGridViewColumn>().SingleOrDefault(c => c.DataPropertyName == "Shape");
                if (col != null)
                    for (int i = 0; i < RowCount - 1; i++)
                        OnCellValueChanged(this, new DataGridViewCellEventArgs(col.Index, i));
            }));
        }

        #endregion
    }
}
