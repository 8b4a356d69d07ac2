/*
 * Edits the shrub tallies of one plot measurement in a self-tracking grid. Each add, change or
 * delete of a tally marks the parent PlotMeasurement dirty through its MeasurementStatus. Each row
 * insertion or removal rewrites the Number of every bound row to its 1-based position.
 * PlotMeasurement and PlotMeasurementId must be set before the user edits rows, because the item
 * hooks read them directly.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class ShrubsGrid : SelfTrackingGridView<IdSelfTrackingCollection<ShrubTally>, ShrubTally>
    {
        public IIdSelfTrackingCollection<TreeCoverOrigin> Origins { get; set; }

        public PlotMeasurement PlotMeasurement { get; set; }
        public Guid PlotMeasurementId { get; set; }

        protected override void OnItemAdded(int index, ShrubTally item)
        {
            item.PlotMeasurementId = PlotMeasurementId;
            // This is a provisional number: one past the highest existing number, or 1 when the
            // collection is empty. For example, numbers 1, 2 and 5 give 6. RenumberRows then
            // overwrites it with the row position whenever rows are added or removed.
            item.Number = Collection.Any() ? Collection.Max(smi => smi.Number) + 1 : 1;
            PlotMeasurement.SetDirty(nameof(PlotMeasurement.MeasurementStatus), PlotMeasurement.MeasurementStatus);
            base.OnItemAdded(index, item);
        }

        protected override void OnItemChanged(int index, ShrubTally item)
        {
            base.OnItemChanged(index, item);
            PlotMeasurement.SetDirty(nameof(PlotMeasurement.MeasurementStatus), PlotMeasurement.MeasurementStatus);
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            PlotMeasurement.SetDirty(nameof(PlotMeasurement.MeasurementStatus), PlotMeasurement.MeasurementStatus);
        }

        protected override void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(sender, e);
            RenumberRows();
        }

        protected override void OnRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(sender, e);
            RenumberRows();
        }

        private void RenumberRows()
        {
            // Counts only rows backed by a data item, so the unbound new-row line is skipped. Row
            // i is taken to be bound to Collection[i].
            var count = Rows.Cast<DataGridViewRow>().Count(row => row.DataBoundItem != null);
            for (var i = 0; i < count; i++)
            {
                var cell = this["Number", i];
                var shrub = Collection[i];
                shrub.Number = i + 1;
                // Updates both the entity and the displayed cell, then invalidates the cell so the
                // grid repaints the new number.
                cell.Value = shrub.Number;
                InvalidateCell(cell);
            }
        }
    }
}
