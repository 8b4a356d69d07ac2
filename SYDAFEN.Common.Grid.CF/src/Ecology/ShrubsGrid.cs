/*
 * Shows the shrub tallies of one plot measurement and keeps their numbering in order. Every add,
 * change and delete passes MeasurementStatus, with its current value, to the plot measurement's
 * SetDirty, so PlotMeasurement must be set before rows are edited. New tallies also take
 * PlotMeasurementId. Whenever grid rows are added or removed, Number is rewritten from 1 upward in
 * both the items and the grid cells.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;


namespace SYDAFEN.Common.Grid.Ecology
{
    public class ShrubsGrid : SelfTrackingGridView<IdSelfTrackingCollection<ShrubTally>, ShrubTally>
    {
        #region Public Properties

        public IIdSelfTrackingCollection<TreeCoverOrigin> Origins { get; set; }

        public PlotMeasurement PlotMeasurement { get; set; }

        public System.Guid PlotMeasurementId { get; set; }

        #endregion

        #region Public Methods

        protected override void OnItemAdded(int index, ShrubTally item)
        {
            item.PlotMeasurementId = PlotMeasurementId;
            // With numbers 1, 2 and 5 the next number is 6; an empty collection starts at 1.
            item.Number = Collection.Any() ? Collection.Max(smi => smi.Number) + 1 : 1;
            PlotMeasurement.SetDirty("MeasurementStatus", PlotMeasurement.MeasurementStatus);
            base.OnItemAdded(index, item);
        }

        protected override void OnItemChanged(int index, ShrubTally item)
        {
            base.OnItemChanged(index, item);
            PlotMeasurement.SetDirty("MeasurementStatus", PlotMeasurement.MeasurementStatus);
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            PlotMeasurement.SetDirty("MeasurementStatus", PlotMeasurement.MeasurementStatus);
        }

        #endregion

        #region Protected Methods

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

        /// <summary>
        /// Walks the first n rows, where n is how many rows have a bound item, and sets both
        /// Collection[i] and row i's Number cell to i + 1, repainting each cell; it relies on grid
        /// rows and Collection sharing one order.
        /// </summary>
        private void RenumberRows()
        {
            // Count the number of existing rows with a valid data bound item.
            var existingRowCount = Rows.Cast<DataGridViewRow>().Count(row => row.DataBoundItem != null);

            for (var i = 0; i < existingRowCount; i++)
            {
                var cell = this["Number", i];
                var item = Collection[i];
                item.Number = i + 1;
                cell.Value = item.Number;
                InvalidateCell(cell);
            }
        }

        #endregion
    }
}
