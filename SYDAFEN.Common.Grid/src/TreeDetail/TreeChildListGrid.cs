/*
 * Base grid in which each row is a tree and the columns after the frozen ones hold repeating sets
 * of child item properties. The fixed size of these sets is given at construction. Whenever a row
 * is added, recoloured or edited, SetRowCellsEnabledState makes cells read-only so child sets can
 * only be filled in order. Cell entry then skips read-only cells by stepping left. Row entry and
 * F5 publish the selected tree to the global state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Grid.TreeDetail
{
	/// <summary>
	/// Base class for grids that display a tree with selected child items from the tree.
	/// </summary>
	public class TreeChildListGrid : TreeDetailsGrid
	{
		#region Fields

		private readonly int _numPropertiesInChildItem;

		#endregion

		#region Constructors

		/// <summary>
		/// Number of consecutive columns making up one child item, used as the group size in
		/// SetRowCellsEnabledState.
		/// </summary>
		protected TreeChildListGrid(int numPropertiesInChildItem)
		{
			_numPropertiesInChildItem = numPropertiesInChildItem;
		}

        #endregion

        #region MetadataGridView Overrides

        public override bool ColorRow(int rowIndex)
        {
            // Enabled state is applied after the base colouring, so disabled colours take
            // priority.
            bool result = base.ColorRow(rowIndex);
            SetRowCellsEnabledState(rowIndex, null);
            return result;
        }

        protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Don't enter disabled (read only) cells
            _EnteredCell = !this[e.ColumnIndex, e.RowIndex].ReadOnly;
            // Changing the current cell is deferred with BeginInvoke until this event has
            // finished. Each move steps one column left and enters that cell, so this handler runs
            // again. Leftward steps repeat until an editable cell, a hidden cell or column 0 is
            // reached.
            if (!_EnteredCell)
            {
                // Set it to the previous cell; PreviousCell property doesn't seem to be working in this case
                BeginInvoke(new Action<DataGridViewCellEventArgs>(SetCurrentCellToPrevious), e);
                return;
            }

            base.OnCellEnter(sender, e);
        }

        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(sender, e);
			// Only child property columns affect enabled state.
			if (e.ColumnIndex >= _StartColIndex)
			{
				SetRowCellsEnabledState(e.RowIndex, this[e.ColumnIndex, e.RowIndex]);
			}
		}

		protected override bool OnF5()
		{
			base.OnF5();
			var dataPropertyRowExists = Rows.Cast<DataGridViewRow>().Any(row => row.DataBoundItem != null);
			if (dataPropertyRowExists && Global.TreeDetail == null)
			{
				Global.SetTreeDetail((TreeDetailVm)Rows.Cast<DataGridViewRow>().Last(row => row.DataBoundItem != null).DataBoundItem);
			}

			// Returns false when no row is bound to a tree. A global tree that is already set is
			// left unchanged.
			return dataPropertyRowExists;
		}

		public override void OnLoad()
		{
			// On plots that are not variable radius, neither the column setup nor base.OnLoad
			// runs, and _StartColIndex keeps its earlier value.
			if (PlotMeasurement.IsVariableRadius)
			{
				ColumnMetadata tagSectorNbrCol = Metadata.Columns.SingleOrDefault(col => col.Property == "TaggingSectorNumber");
				if (tagSectorNbrCol != null && tagSectorNbrCol.ColumnVisibility != ColumnVisibility.Normal)
				{
					tagSectorNbrCol.ColumnVisibility = ColumnVisibility.Normal;
				}

				base.OnLoad();
				// Child property columns start at the first non-frozen column.
				_StartColIndex = Columns.Cast<DataGridViewColumn>().First(col => !col.Frozen).Index;
			}
		}

		protected override void OnRowEnter(object sender, DataGridViewCellEventArgs e)
		{
			base.OnRowEnter(sender, e);
			Global.SetTreeDetail((TreeDetailVm)Rows[e.RowIndex].DataBoundItem);
		}

		protected override void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			base.OnRowsAdded(sender, e);
			for (var rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
			{
				SetRowCellsEnabledState(rowIndex, null);
			}
		}

		private void SetCurrentCellToPrevious(DataGridViewCellEventArgs e)
		{
			// Nothing happens from column 0 or when the left neighbour is hidden.
			if (e.ColumnIndex > 0)
			{
				var previousCell = this[e.ColumnIndex - 1, e.RowIndex];
				if (previousCell.Visible)
				{
					CurrentCell = previousCell;
				}
			}
		}

        #endregion

        #region Methods

        /// <summary>
        /// Enables/disables child property cells for the given row and column.
        /// Child properties only become enabled when all properties in preceding item sets have been entered,
        /// and only become disabled when all properties in succeeding item sets are empty.
        /// </summary>
        public override void SetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell)
        {
            var treeDetail = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
            // Only trees of the current site visit are changed, and rows for other visits keep
            // their existing state.
            if (treeDetail != null && treeDetail.SiteVisitId == Global.GetSiteVisitId(SiteVisitSequence.Current))
            {
                if (!treeDetail.MeasurementAnomaly.IsNullOrWhiteSpace())
                {
                    Rows[rowIndex].Cells.Cast<DataGridViewCell>().ForEach(cell =>
                    {
                        cell.ReadOnly = true;
                        cell.Style.BackColor = Processor.View.Core.Theme.DisabledBackColor;
                        cell.Style.ForeColor = Processor.View.Core.Theme.DisabledForeColor;
                    });
                }
                else
                {
                    bool enabled = false;
                    // The child cells are reversed so grouping starts at the last column. If the
                    // count is not a multiple of the group size, the smaller leftover group is the
                    // first one in column order.
                    var cellsToUpdate = Rows[rowIndex].Cells.Cast<DataGridViewCell>().Skip(_StartColIndex).Reverse().ToList();
                    // An edit outside the child columns leaves the row unchanged.
                    if (changedCell == null || cellsToUpdate.Any(cell => cell == changedCell))
                    {
                        List<DataGridViewCell> lastItemSet = null;
                        var foreColor = RowForeColor(rowIndex);
                        var backColor = RowBackColor(rowIndex);

                        // Example: group size 2, columns A1 A2 B1 B2 C1 C2, and only A1 filled.
                        // Group C is empty and stays disabled. Group B is also empty and disabled,
                        // and becomes lastItemSet. Group A has a value, so A is enabled and every
                        // earlier-column group would be too. B is then enabled, leaving only C
                        // disabled. With nothing filled, A ends up as lastItemSet and is enabled.
                        // If C is filled, every group is enabled and lastItemSet stays null.
                        while (cellsToUpdate.Any())
                        {
                            var itemSet = cellsToUpdate.Take(_numPropertiesInChildItem).ToList();
                            cellsToUpdate = cellsToUpdate.Skip(_numPropertiesInChildItem).ToList();
                            enabled = enabled || itemSet.Any(cell => cell.Value != null);
                            itemSet.ForEach(cell => ToggleCellEnabledState(cell, enabled, foreColor, backColor));
                            if (!enabled)
                            {
                                lastItemSet = itemSet; // Save the last item set that we should be leaving disabled
                            }
                        }

                            // Always enable the last item set, so the user can enter more for this item, or e.g. qualities for this top log
                        lastItemSet?.ForEach(cell => ToggleCellEnabledState(cell, true, foreColor, backColor));
                    }
                }
            }
        }
        #endregion
    }
}
