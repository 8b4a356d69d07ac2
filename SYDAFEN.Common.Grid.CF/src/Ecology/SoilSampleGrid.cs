/*
 * Shows the soil samples of one plot measurement, keeping their numbers and row enablement
 * current. Numbers are rewritten 1 to n in collection order around adds and deletes, and each new
 * sample takes PlotMeasurementId. The value in column 1 drives its row: "F" disables every later
 * column. Edits to that column and newly added rows also raise the external-control binding for
 * the row.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Common.Processor.View.Core;


namespace SYDAFEN.Common.Grid.Ecology
{
    /// <summary>
    /// Grid that displays Soil Samples in a basic data grid view.
    /// </summary>
    public class SoilSampleGrid : SelfTrackingGridView<IdSelfTrackingCollection<SoilSample>, SoilSample>
    {
        #region Public Properties

        public Guid PlotMeasurementId { get; set; }

        #endregion

        #region Public Methods
        
        private void NumberSoilSamples()
        {
            for (var i = 0; i < Collection.Count; i++)
            {
                Collection[i].Number= i + 1;
            }
        }


        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);
            if (e.ColumnIndex == 1)
            {
                SetRowCellsEnabledState(e.RowIndex);
                RaiseBindExternalControls(e.RowIndex);
            }
        }

        protected override void OnItemAdded(int index, SoilSample soilSample)
        {
            NumberSoilSamples();
            soilSample.PlotMeasurementId = PlotMeasurementId;
            base.OnItemAdded(index, soilSample);
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            // Whatever the old numbers were, the samples left after the base delete are renumbered
            // in order, so three remaining samples read 1, 2 and 3.
            NumberSoilSamples();
        }


        protected override void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(sender, e);
            for (int rowIndex = e.RowIndex; rowIndex < (e.RowIndex + e.RowCount); rowIndex = rowIndex + 1)
            {
                SetRowCellsEnabledState(rowIndex);
            }
            // Each added row gets its enabled state, but external controls are bound only for the
            // first row of the added block.
            RaiseBindExternalControls(e.RowIndex);
        }

        private void SetRowCellsEnabledState(int rowIndex)
        {
            // Any value other than "F", null included, leaves the row editable; columns 0 and 1
            // are never toggled.
            var cellsEnabled = ((string)this[1, rowIndex].Value != "F");

            var cellForeColor = cellsEnabled ? RowForeColor(rowIndex) : Theme.DisabledForeColor;
            var cellBackColor = cellsEnabled ? RowBackColor(rowIndex) : Theme.DisabledBackColor;

            for (var colIndex = 2; colIndex < ColumnCount; colIndex++)
                ToggleCellEnabledState(this[colIndex, rowIndex], cellsEnabled, cellForeColor, cellBackColor);
        }

        #endregion
        
    }
}
