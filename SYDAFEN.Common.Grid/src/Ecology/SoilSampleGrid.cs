/*
 * Edits the soil samples of one plot measurement, keeps their numbers sequential and greys out a
 * row's detail cells based on its second column. An added sample is renumbered with the rest and
 * given PlotMeasurementId before the base grid records it. A deletion renumbers the remaining
 * samples after the base handling. A change in column 1, and each newly added row, recomputes that
 * row's enabled cells. Both cases then call RaiseBindExternalControls for the affected row, or for
 * the first added row.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SoilSampleGrid : SelfTrackingGridView<IdSelfTrackingCollection<SoilSample>, SoilSample>
    {
        #region Properties

        public Guid PlotMeasurementId { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Numbers items by their position in Collection, so numbers always run 1..Count. For
        /// example, after the middle one of three samples is deleted, the remaining two become 1
        /// and 2.
        /// </summary>
        private void NumberSoilSamples()
        {
            for (int z = 0; z < Collection.Count; z++)
            {
                Collection[z].Number = z + 1;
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
            NumberSoilSamples();
        }

        protected override void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(sender, e);
            for (int row = e.RowIndex; row < e.RowIndex + e.RowCount; row++)
            {
                SetRowCellsEnabledState(row);
            }
            RaiseBindExternalControls(e.RowIndex);
        }

        private void SetRowCellsEnabledState(int rowIndex)
        {
            // Column 1 decides the row: only the exact text "F" disables it, and a null value
            // keeps it enabled. The cast assumes the cell holds a string.
            bool enabled = (string)this[1, rowIndex].Value != "F";

            Color foreColor = enabled ? RowForeColor(rowIndex) : Theme.DisabledForeColor;
            Color backColor = enabled ? RowBackColor(rowIndex) : Theme.DisabledBackColor;

            // Every column from index 2 onward follows the same state, using the row's normal
            // colours when enabled and the theme's disabled colours otherwise.
            for (int i = 2; i < ColumnCount; i++)
            {
                ToggleCellEnabledState(this[i, rowIndex], enabled, foreColor, backColor);
            }
       }

        #endregion Methods
    }
}
