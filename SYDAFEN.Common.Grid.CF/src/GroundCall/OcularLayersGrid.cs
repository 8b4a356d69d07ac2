/*
 * Maintains the editable list of ocular layers for a calibration call and keeps it in step with a
 * companion calculated-layers grid. Rows are matched to the companion grid by the code in column
 * 0: the bare code, the code plus "c", or the code plus "o". F3 copies a calculated row's species
 * list into the matching ocular row, and leaving a cell pushes the row's species composition back
 * into the companion "o" row. Which species cells are editable is recalculated after rows are
 * added, values change or rows are recoloured. New rows are also inserted into the calibration
 * call's layer list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;
using DataGridViewRowsAddedEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsAddedEventArgs;
using DataGridViewCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewCell;
using DataGridViewRow = SYDAFEN.Mobile.Grid.Row.DataGridViewRow;

namespace SYDAFEN.Common.Grid.GroundCall
{
	public class OcularLayersGrid : SelfTrackingGridView<IdSelfTrackingCollection<OcularLayerVm>, OcularLayerVm>
	{
		#region .: Constants :.

		/// <summary>
		/// Column 0 holds the layer code, so only edits from this column onward trigger the
		/// enabled-state refresh.
		/// </summary>
		private const int _START_COL_INDEX = 1;

		#endregion

		#region .: Public Properties :.

		public CalculatedLayersGrid CalculatedGrid { get; set; }

		public CalibrationCall CalibrationCall { get; set; }

		#endregion

		#region .: Public Methods :.

		/// <summary>
		/// Refreshes the enabled state of every row, not just the one being coloured, before the
		/// base colouring runs.
		/// </summary>
		public override bool ColorRow(int rowIndex)
		{
			for (int i = 0; i < RowCount; i++)
			{
				SetRowCellsEnabledState(i);
			}

			return base.ColorRow(rowIndex);
		}

		#endregion

		#region .: Common Methods :.

		/// <summary>
		/// The source is the companion row whose code is this code plus "c". The target is the row
		/// with the same code or, failing that, the first row that is unbound or has a blank code.
		/// A blank code does nothing.
		/// </summary>
		public void CopyCalculatedToOcular(string code)
		{
			if (!code.IsNullOrWhiteSpace())
			{
				var srcRow = CalculatedGrid.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => (string)r.Cells[0].Value == String.Concat(code, "c"));
				if (srcRow != null)
				{
					var destRow = this.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells[0].Value == code) ?? this.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.DataBoundItem == null || ((OcularLayerVm)r.DataBoundItem).Code.IsNullOrWhiteSpace());
					if (destRow != null)
					{
						int row = destRow.Index;
						string spcStr = (string)CalculatedGrid[1, srcRow.Index].Value;

						if (!spcStr.IsNullOrWhiteSpace())
						{
							// The text is read as alternating species and percent tokens. For
							// example "PL 60 SW 40" fills Species1=PL/60 and Species2=SW/40. A
							// trailing unpaired token is skipped, and pairs after the sixth fall
							// through the switch unused.
							string[] spcArr = spcStr.Trim().Split(' ');

							var ol = (OcularLayerVm)destRow.DataBoundItem;
							if (ol != null)
							{
								ol.Code = code.Trim();
								// All six pairs are cleared first so species left over from an
								// earlier copy do not survive a shorter list.
								ol.Species1 = ol.Species2 = ol.Species3 = ol.Species4 = ol.Species5 = ol.Species6 = null;
								ol.SpeciesPercent1 = ol.SpeciesPercent2 = ol.SpeciesPercent3 = ol.SpeciesPercent4 = ol.SpeciesPercent5 = ol.SpeciesPercent6 = null;

								var j = 1;
								for (var i = 1; i < spcArr.Length; i += 2, j++)
								{
									var spc = spcArr[i - 1];
									var val = Int32.Parse(spcArr[i]);
									switch (j)
									{
										case 1:
											ol.Species1 = spc;
											ol.SpeciesPercent1 = val;
											break;
										case 2:
											ol.Species2 = spc;
											ol.SpeciesPercent2 = val;
											break;
										case 3:
											ol.Species3 = spc;
											ol.SpeciesPercent3 = val;
											break;
										case 4:
											ol.Species4 = spc;
											ol.SpeciesPercent4 = val;
											break;
										case 5:
											ol.Species5 = spc;
											ol.SpeciesPercent5 = val;
											break;
										case 6:
											ol.Species6 = spc; ol.SpeciesPercent6 = val;
											break;
									}
								}
							}

							// Only layer "D" also takes the companion row's last-column value.
							if (code == "D")
							{
								this[ColumnCount - 1, row].Value = srcRow.Cells[CalculatedGrid.ColumnCount - 1].Value;
							}

							if (CurrentCell != null && CurrentCell.Control != null && CurrentCell.Control.Visible && CurrentCell.Control is TextBox)
							{
								((TextBox)CurrentCell.Control).SelectAll();
							}

							// Marks the edit dirty and commits so the bound item changes reach the
							// data source before the composition is rebuilt.
							NotifyCurrentCellDirty(true);
							Commit();
						}
						// Runs whenever a target row was found, even if the source species text
						// was blank.
						BuildOcularSpeciesComposition(row);
					}
				}
			}
		}

		#endregion

		#region .: Overridden :.

		protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Clears selection in both grids so only the matching companion row is highlighted
			// afterwards.
			base.Rows.Cast<DataGridViewRow>().ForEach(r => r.Selected = false);

			List<DataGridViewRow> rows = CalculatedGrid.Rows.Cast<DataGridViewRow>().ToList();
			rows.ForEach(r => r.Selected = false);

			string code = (string)this[0, e.RowIndex].Value;
			if (!code.IsNullOrWhiteSpace())
			{
				Action invokeAction = null;
				// This lookup uses the bare code, unlike the "c" and "o" suffixes used when
				// copying.
				var row = rows.SingleOrDefault(r => (string)r.Cells[0].Value == code);
				if (row != null)
				{
					// Deferred until the current event finishes. The DataGridView check skips a
					// row that has been removed meanwhile. AllowFocus is switched off around the
					// selection and scroll so the companion grid does not take focus.
					invokeAction = new Action(() =>
					{
						if (row.DataGridView != null)
						{
							CalculatedGrid.AllowFocus = false;
							row.Selected = true;
							CalculatedGrid.FirstDisplayedScrollingRowIndex = row.Index;
							CalculatedGrid.AllowFocus = true;
						}
					});
					BeginInvoke(invokeAction);
				}
				else
				{
					rows.ForEach(r => r.Selected = false);
				}
			}

			base.OnCellEnter(sender, e);

			// Focus is taken back after the event so keyboard input stays in this grid.
			if (this.Visible && !this.Focused && AllowFocus)
			{
				Action beginInvokeAction = () => Focus();
				BeginInvoke(beginInvokeAction);
			}
		}

		protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(sender, e);

			// Check if another code exists (code cell was changed)
			if (e.ColumnIndex == 0)
			{
				string layer = (string)this[e.ColumnIndex, e.RowIndex].Value;
				// Compares the new code with the non-null codes of every other row.
				if (Rows.Cast<DataGridViewRow>().Where(row => row.Index != e.RowIndex).Select(row => row.Cells[0].Value).Cast<string>().Where(val => (object)val != null).Any(val => val == layer))
				{
					// Deferred so the warning and the clearing of the duplicate code happen after
					// the current change event has finished.
					BeginInvoke(new Action(() =>
					{
						var message = string.Format("Layer {0} already exists.", this[e.ColumnIndex, e.RowIndex].Value);
						ToolTip.Set(message, Common.Domain.Enum.ErrorType.Warning, true);
						this[e.ColumnIndex, e.RowIndex].Value = null;
					}));
				}
			}

			if (e.ColumnIndex >= _START_COL_INDEX)
			{
				BeginInvoke(new Action(() => SetRowCellsEnabledState(e.RowIndex)));
			}
		}

		/// <summary>
		/// Commits pending edits first so the current row's code is up to date when the deferred
		/// copy reads it. This override always returns true.
		/// </summary>
		protected override bool OnF3()
		{
			if (CurrentRow != null)
			{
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
			// The foreign key is set with tracking switched off and then back on.
			ocularLayerVm.TrackingOff();
			ocularLayerVm.OcularLayer.CalibrationCallId = CalibrationCall.Id;
			ocularLayerVm.TrackingOn();
			// Keeps CalibrationCall.OcularLayers in the same order as the grid: it appends when
			// the index is at or past the end and inserts otherwise.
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

			for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
			{
				SetRowCellsEnabledState(i);
			}
		}

		protected override void OnCellLeave(object sender, DataGridViewCellEventArgs e)
		{
			// Rebuilds before the base handling so the companion grid reflects the edit as soon as
			// the cell is left.
			BuildOcularSpeciesComposition(e.RowIndex);
			base.OnCellLeave(sender, e);
		}

		/// <summary>
		/// Negative row indexes and rows without a code are ignored. The "o" row receives this
		/// layer's species composition and the density and basal area of the "c" row. Average
		/// height and total age for species 1 and 2 come from the "c" row's tree species entry for
		/// that species, or are cleared when the species is empty or not found.
		/// </summary>
		public void BuildOcularSpeciesComposition(int row)
		{
			if (row >= 0)
			{
				var ol = Rows[row].DataBoundItem as OcularLayerVm;
				if (ol != null && !ol.Code.IsNullOrWhiteSpace())
				{
					var rows = CalculatedGrid.Rows.Cast<DataGridViewRow>().ToList();
					var calculatedOcularSpcCompRow = rows.FirstOrDefault(r => (string)r.Cells[0].Value == ol.Code + "o");
					var calculatedLayerRow = rows.FirstOrDefault(r => (string)r.Cells[0].Value == ol.Code + "c");
					if (calculatedLayerRow != null)
					{
						var calculatedLayerVm = calculatedLayerRow.DataBoundItem as CalculatedLayerVm;
						var calculatedOcularLayerSpcCompVm = calculatedOcularSpcCompRow.DataBoundItem as CalculatedLayerVm;

						calculatedOcularLayerSpcCompVm.SpeciesComposition = ol.SpeciesComposition;
						calculatedOcularLayerSpcCompVm.Density = calculatedLayerVm.Density;
						calculatedOcularLayerSpcCompVm.BasalArea = calculatedLayerVm.BasalArea;

						var tree = calculatedLayerVm.TreeSpecies.SingleOrDefault(t => t.Species == ol.Species1);
						if (ol.Species1.IsNullOrEmpty() || tree == null)
						{
							calculatedOcularLayerSpcCompVm.AverageHeight1 = null;
							calculatedOcularLayerSpcCompVm.AverageTotalAge1 = null;
						}
						else
						{
							calculatedOcularLayerSpcCompVm.AverageHeight1 = tree.AverageHeight;
							calculatedOcularLayerSpcCompVm.AverageTotalAge1 = tree.AverageTotalAge;
						}

						var tree2 = calculatedLayerVm.TreeSpecies.SingleOrDefault(t => t.Species == ol.Species2);
						if (ol.Species2.IsNullOrEmpty() || tree2 == null)
						{
							calculatedOcularLayerSpcCompVm.AverageHeight2 = null;
							calculatedOcularLayerSpcCompVm.AverageTotalAge2 = null;
						}
						else
						{
							calculatedOcularLayerSpcCompVm.AverageHeight2 = tree2.AverageHeight;
							calculatedOcularLayerSpcCompVm.AverageTotalAge2 = tree2.AverageTotalAge;
						}
					}
				}
			}
		}

		#endregion

		#region .: Private Methods :.

		private void SetRowCellsEnabledState(int rowIndex)
		{
			if (RowCount > rowIndex)
			{
				var enabled = false;

				// Leaves out the first and last cells, then reverses the rest so pairs are walked
				// from right to left.
				var cells = Rows[rowIndex]
				  .Cells.Cast<DataGridViewCell>()
				  .Skip(1)
				  .Reverse()
				  .Skip(1)
				  .ToList();

				List<DataGridViewCell> lastColCellCollection = null;

				Color foreColor = RowForeColor(rowIndex);
				Color backColor = RowBackColor(rowIndex);

				// Each adjacent pair is taken as one species/percent unit. Once any pair holds a
				// value, that pair and every pair to its left are enabled; pairs to its right stay
				// disabled.
				while (cells.Any())
				{
					var cellCollection = cells.Take(2).ToList();
					cells = cells.Skip(2).ToList();

					enabled = enabled || cellCollection.Any(cell => cell.Value != null);
					cellCollection.ForEach(cell => ToggleCellEnabledState(cell, enabled, foreColor, backColor));

					// Ends holding the leftmost disabled pair, the one just right of the last
					// filled pair. With six pairs and only pair 2 filled, pairs 1–2 stay enabled,
					// pair 3 is re-enabled below, and pairs 4–6 stay disabled. With nothing
					// filled, pair 1 is re-enabled.
					if (!enabled)
					{
						lastColCellCollection = cellCollection;
					}
				}

				if (lastColCellCollection != null)
				{
					lastColCellCollection.ForEach(cell => ToggleCellEnabledState(cell, true, foreColor, backColor));
				}

				var rowCode = this[0, rowIndex].Value as string;
				// Column 13 is editable only when the trimmed code is "D".
				ToggleCellEnabledState(this[13, rowIndex], (rowCode != null) && rowCode.Trim() == "D", foreColor, backColor);
			}
		}

		#endregion
	}
}
