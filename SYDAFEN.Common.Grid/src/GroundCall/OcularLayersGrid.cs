/*
 * Edits the ocular layers of a calibration call alongside a CalculatedLayersGrid, which it reads
 * and writes through shared row keys. An ocular row is keyed by the layer code in column 0. In the
 * calculated grid, the matching rows are keyed by that code plus "c" or "o", or by the bare code
 * when a row is entered. Entering an ocular row highlights the calculated row with the same code.
 * F3 copies the species composition of the "c" row into the ocular row. Edits push the ocular
 * composition, plus heights and ages, into the "o" row. New layers are also inserted into
 * CalibrationCall.OcularLayers at the grid index. Cells in the species/percent pairs open up only
 * as earlier pairs are filled.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class OcularLayersGrid : SelfTrackingGridView<SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<OcularLayerVm>, OcularLayerVm>
    {
        #region Fields

        /// <summary>
        /// Column index where the cells after the layer code start. SetRowCellsEnabledState also
        /// uses it as the count of cells to skip at each end of a row, and OnCellValueChanged uses
        /// it as the lowest column that triggers a re-check of enabled cells.
        /// </summary>
        private const int _START_COL_INDEX = 1;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Both CalculatedGrid and CalibrationCall must be assigned before rows are added or
        /// entered, because the handlers below use them without null checks.
        /// </summary>
        public CalculatedLayersGrid CalculatedGrid { get; set; }
        public CalibrationCall CalibrationCall { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Colors the row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns>
        /// true if the row color was changed, false if not.
        /// </returns>
        public override bool ColorRow(int rowIndex)
        {
            // Recomputes the enabled cells of every row, not just rowIndex, before the base
            // colouring runs.
            for (int row = 0; row < RowCount; row++)
            {
                SetRowCellsEnabledState(row);
            }
            return base.ColorRow(rowIndex);
        }

        public void CopyCalculatedToOcular(string code)
        {
            if (!code.IsNullOrWhiteSpace())
            {
                // Calculated rows are found by code plus "c". SingleOrDefault throws if two
                // calculated rows share that key.
                var calculatedRow = CalculatedGrid.Rows.Cast<DataGridViewRow>()
                    .SingleOrDefault(r => (string)r.Cells[0].Value == code + "c");

                if (calculatedRow != null)
                {
                    // Prefers the ocular row that already has this code. Otherwise it falls back
                    // to the first row that has no bound item or whose item has a blank code.
                    var ocularRow = Rows.Cast<DataGridViewRow>()
                        .FirstOrDefault(r => (string)r.Cells[0].Value == code) ??
                        Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.DataBoundItem == null) ||
                            ((OcularLayerVm)r.DataBoundItem).Code.IsNullOrWhiteSpace());

                    if (ocularRow != null)
                    {
                        var ocularRowIndex = ocularRow.Index;
                        // Column 1 of the calculated row holds the composition as tokens separated
                        // by single spaces, alternating species and percent.
                        string speciesComposition = (string)CalculatedGrid[1, calculatedRow.Index].Value;

                        if (!speciesComposition.IsNullOrWhiteSpace())
                        {
                            string[] speciesComps = speciesComposition.Trim().Split(' ');
                            // If the fallback row has no bound item, ovm is null. The species copy
                            // is skipped, but the "D" copy and the commit below still run.
                            OcularLayerVm ovm = (OcularLayerVm)ocularRow.DataBoundItem;

                            if (ovm != null)
                            {
                                ovm.Code = code.Trim();

                                // clear the species and species percentages
                                ovm.Species1 = ovm.Species2 = ovm.Species3 = ovm.Species4 = ovm.Species5 = ovm.Species6 = null;
                                // All six slots are cleared first, so a shorter composition does
                                // not leave species from an earlier copy in the higher slots.
                                ovm.SpeciesPercent1 = ovm.SpeciesPercent2 = ovm.SpeciesPercent3 =
                                    ovm.SpeciesPercent4 = ovm.SpeciesPercent5 = ovm.SpeciesPercent6 = null;

                                int index = 1;
                                // Here i points at a percent token, i-1 at its species, and index
                                // counts the slot. For "A 60 B 40", i=1 fills slot 1 with A/60 and
                                // i=3 fills slot 2 with B/40; at i=5 the loop stops. A trailing
                                // unpaired token is ignored, pairs beyond the sixth match no case,
                                // and a non-numeric percent makes int.Parse throw.
                                for (int i = 1; i < speciesComps.Length; index++, i += 2)
                                {
                                    string species = speciesComps[i - 1];
                                    int percent = int.Parse(speciesComps[i]);

                                    switch (index)
                                    {
                                        case 1:
                                            ovm.Species1 = species;
                                            ovm.SpeciesPercent1 = percent;
                                            break;

                                        case 2:
                                            ovm.Species2 = species;
                                            ovm.SpeciesPercent2 = percent;
                                            break;

                                        case 3:
                                            ovm.Species3 = species;
                                            ovm.SpeciesPercent3 = percent;
                                            break;

                                        case 4:
                                            ovm.Species4 = species;
                                            ovm.SpeciesPercent4 = percent;
                                            break;

                                        case 5:
                                            ovm.Species5 = species;
                                            ovm.SpeciesPercent5 = percent;
                                            break;

                                        case 6:
                                            ovm.Species6 = species;
                                            ovm.SpeciesPercent6 = percent;
                                            break;
                                    }
                                }
                            }
                            // Only for layer code "D" is the calculated row's last column copied
                            // into the ocular row's last column.
                            if (code == "D")
                            {
                                this[ColumnCount - 1, ocularRowIndex].Value = calculatedRow.Cells[CalculatedGrid.ColumnCount - 1].Value;
                            }
                            NotifyCurrentCellDirty(true);
                            Commit();
                        }
                        // Runs whenever a target row exists, even when the composition was blank.
                        // This refreshes the calculated "o" row from whatever the ocular row now
                        // holds.
                        BuildOcularSpeciesComposition(ocularRowIndex);
                    }
                }
            }
        }

        protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Clears the selection in both grids. The calculated row whose column 0 equals this
            // row's code exactly, with no suffix, is then selected.
            var calculatedRowCollection = CalculatedGrid.Rows.Cast<DataGridViewRow>().ToList();

            Rows.Cast<DataGridViewRow>().ForEach(r => r.Selected = false);
            calculatedRowCollection.ForEach(r => r.Selected = false);

            var code = (string)this[0, e.RowIndex].Value;
            if (!code.IsNullOrWhiteSpace())
            {
                // SingleOrDefault throws if two calculated rows carry the same code.
                var row = calculatedRowCollection.SingleOrDefault(r => (string)r.Cells[0].Value == code);
                if (row != null)
                {
                    // The selection is deferred with BeginInvoke until the current event finishes.
                    // The row.DataGridView check skips the work if the row was removed from its
                    // grid before the action runs. The row is then scrolled to the top of the
                    // calculated grid.
                    BeginInvoke(new Action(() =>
                    {
                        if (row.DataGridView != null)
                        {
                            CalculatedGrid.AllowFocus = false;
                            row.Selected = true;
                            CalculatedGrid.FirstDisplayedScrollingRowIndex = row.Index;
                            CalculatedGrid.AllowFocus = true;
                        }
                    }));
                }
                else
                {
                    calculatedRowCollection.ForEach(r =>
                    {
                        r.Selected = false;
                    });
                }
            }
            base.OnCellEnter(sender, e);
        }

        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);

            if (e.ColumnIndex == 0)
            {
                var layer = (string)this[e.ColumnIndex, e.RowIndex].Value;

                // Compares the new code with column 0 of every other row, ignoring nulls, so a
                // null code never counts as a duplicate.
                if (Rows.Cast<DataGridViewRow>().Where(row => row.Index != e.RowIndex).Select(row => row.Cells[0].Value).Cast<string>()
                    .Where(val => val != null).Any(val => val == layer))
                {
                    // The warning and the clearing run after this event completes. Setting the
                    // cell to null raises this handler again, and that pass finds no duplicate
                    // because nulls are ignored.
                    BeginInvoke(new Action(() =>
                    {
                        string message = $"Layer {this[e.ColumnIndex, e.RowIndex].Value} already exists.";
                        ToolTip.Set(message, ErrorType.Warning, true);

                        this[e.ColumnIndex, e.RowIndex].Value = null;
                    }));
                }
            }
            // Any change from the first pair column onward re-evaluates which cells in the row are
            // enabled, deferred until the edit completes.
            if (e.ColumnIndex >= _START_COL_INDEX)
            {
                BeginInvoke(new Action(() =>
                {
                    SetRowCellsEnabledState(e.RowIndex);
                }));
            }
        }

        protected override bool OnF3()
        {
            if (CurrentRow != null)
            {
                // Commits the pending edit first so column 0 holds the typed code. The copy then
                // runs later, and it reads CurrentRow again at that point.
                Commit();
                BeginInvoke(new Action(() =>
                {
                    CopyCalculatedToOcular((string)this[0, CurrentRow.Index].Value);
                }));
            }
            return true;
        }

        protected override void OnItemAdded(int index, OcularLayerVm ocularLayerVm)
        {
            ocularLayerVm.TrackingOff();
            ocularLayerVm.OcularLayer.CalibrationCallId = CalibrationCall.Id;
            ocularLayerVm.TrackingOn();

            // The model goes into CalibrationCall.OcularLayers at the same index as the grid row.
            // It is appended when the index is at or past the end: with 3 layers, index 3 appends,
            // while index 1 inserts before the current second layer.
            if (index >= CalibrationCall.OcularLayers.Count)
            {
                CalibrationCall.OcularLayers.Add(ocularLayerVm.OcularLayer);
            }
            else
            {
                CalibrationCall.OcularLayers.Insert(index, ocularLayerVm.OcularLayer);
            }

            base.OnItemAdded(index, ocularLayerVm);
        }

        protected override void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(sender, e);
            for (int row = e.RowIndex; row < e.RowIndex + e.RowCount; row++)
            {
                SetRowCellsEnabledState(row);
            }
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // This overload rebuilds the calculated "o" row before the base handling runs.
            BuildOcularSpeciesComposition(e.RowIndex);
            base.OnCellValueChanged(e);
        }

        /// <summary>
        /// Copies the ocular composition into the "o" calculated row, along with density and basal
        /// area from the "c" row. It then sets the average height and total age for species 1 and 2
        /// from the "c" row's tree species entries. A negative row index, or a row without a code,
        /// changes nothing.
        /// </summary>
        public void BuildOcularSpeciesComposition(int row)
        {
            if (row >= 0)
            {
                var ocularLayerVm = Rows[row].DataBoundItem as OcularLayerVm;

                if (ocularLayerVm != null && !ocularLayerVm.Code.IsNullOrWhiteSpace())
                {
                    var rowCollection = CalculatedGrid.Rows.Cast<DataGridViewRow>().ToList();

                    DataGridViewRow ocularActualRow = rowCollection.FirstOrDefault(r => (string)r.Cells[0].Value == ocularLayerVm.Code + "o");
                    DataGridViewRow ocularCalculatedRow = rowCollection.FirstOrDefault(r => (string)r.Cells[0].Value == ocularLayerVm.Code + "c");

                    if (ocularCalculatedRow != null)
                    {
                        var calculatedLayerVm = ocularCalculatedRow.DataBoundItem as CalculatedLayerVm;
                        var actualLayerVm = ocularActualRow.DataBoundItem as CalculatedLayerVm;

                        actualLayerVm.SpeciesComposition = ocularLayerVm.SpeciesComposition;
                        actualLayerVm.Density = calculatedLayerVm.Density;
                        actualLayerVm.BasalArea = calculatedLayerVm.BasalArea;

                        // SingleOrDefault throws if the calculated layer lists the same species
                        // twice. A species not found there clears both of its values.
                        var ts1 = calculatedLayerVm.TreeSpecies.SingleOrDefault(t => t.Species == ocularLayerVm.Species1);
                        if (ocularLayerVm.Species1.IsNullOrEmpty() || (ts1 == null))
                        {
                            actualLayerVm.AverageHeight1 = null;
                            actualLayerVm.AverageTotalAge1 = null;
                        }
                        else
                        {
                            actualLayerVm.AverageHeight1 = ts1.AverageHeight;
                            actualLayerVm.AverageTotalAge1 = ts1.AverageTotalAge;
                        }
                        
                        var ts2 = calculatedLayerVm.TreeSpecies.SingleOrDefault(t => t.Species == ocularLayerVm.Species2);
                        if (ocularLayerVm.Species1.IsNullOrEmpty() || (ts2 == null))
                        {
                            actualLayerVm.AverageHeight2 = null;
                            actualLayerVm.AverageTotalAge2 = null;
                        }
                        else
                        {
                            actualLayerVm.AverageHeight2 = ts2.AverageHeight;
                            actualLayerVm.AverageTotalAge2 = ts2.AverageTotalAge;
                        }
                    }
                }
            }
        }

        private void SetRowCellsEnabledState(int rowIndex)
        {
            // Rows that do not exist are ignored; this matters because callers run deferred
            // through BeginInvoke after rows may have changed.
            if (RowCount > rowIndex)
            {
                var enabled = false;
                // Skipping one cell, reversing and skipping one more leaves the cells from the
                // second-last column down to column 1. The pairs are therefore taken from the
                // right end first.
                List<DataGridViewCell> remainingLayerFractionCells = Rows[rowIndex].Cells.Cast<DataGridViewCell>().Skip(_START_COL_INDEX).Reverse().Skip(_START_COL_INDEX).ToList();
                IEnumerable<DataGridViewCell> firstDisabledCells = null;
                Color foreColor = RowForeColor(rowIndex);
                Color backColor = RowBackColor(rowIndex);

                while (remainingLayerFractionCells.Any())
                {
                    List<DataGridViewCell> layerFractionCells = remainingLayerFractionCells.Take(2).ToList();
                    remainingLayerFractionCells = remainingLayerFractionCells.Skip(2).ToList();

                    // Once any pair holds a value, that pair and every pair to its left are
                    // enabled. Pairs to its right stay disabled, and firstDisabledCells ends up as
                    // the empty pair nearest the filled ones.
                    enabled = enabled || layerFractionCells.Any(cell => cell.Value != null);

                    layerFractionCells.ForEach(cell => ToggleCellEnabledState(cell, enabled, foreColor, backColor));

                    if (!enabled)
                    {
                        firstDisabledCells = layerFractionCells;
                    }
                }
                // Re-enables that nearest empty pair so the next pair can be entered. For pairs
                // (1,2), (3,4) and (5,6) with only column 1 filled, columns 1 to 4 are editable
                // and 5 to 6 stay disabled. When every pair is empty, only columns 1 and 2 are
                // editable.
                if (firstDisabledCells != null)
                {
                    firstDisabledCells.ForEach(cell => ToggleCellEnabledState(cell, true, foreColor, backColor));
                }

                var code = this[0, rowIndex].Value as string;

                // Column 13 is editable only when the trimmed layer code is "D"; a null code
                // disables it.
                ToggleCellEnabledState(this[13, rowIndex], (code != null) && (code.Trim() == "D"), foreColor, backColor);
            }
        }

        #endregion Methods
    }
}
