/*
 * Grid of tree details in which the cells after the frozen columns form repeating child groups,
 * each numPropertiesInChildItem cells wide. Whenever rows are added, recolored or edited,
 * SetRowCellsEnabledState locks every group right of the last filled one except the first empty
 * group, so items are entered left to right. Read-only cells push focus one column back, and
 * entering a row publishes its item as the global tree detail. OnLoad sets _StartColIndex, which
 * the enable logic relies on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.Grid.TreeDetail
{
    public class TreeChildListGrid : TreeDetailsGrid
    {
        private readonly int _numPropertiesInChildItem;

        /// <summary>
        /// Only subclasses construct this; the argument is the width in cells of one child group.
        /// </summary>
        protected TreeChildListGrid(int numPropertiesInChildItem) => _numPropertiesInChildItem = numPropertiesInChildItem;

        public override bool ColorRow(int rowIndex)
        {

            // Enable state is applied after base coloring so the row colors do not overwrite its
            // styling.
            bool colored = base.ColorRow(rowIndex);
            SetRowCellsEnabledState(rowIndex, null);
            return colored;
        }

        protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Read-only cells are not entered. BeginInvoke defers the move one column left until
            // this event has finished, and the base handler is skipped.
            _EnteredCell = !this[e.ColumnIndex, e.RowIndex].ReadOnly;
            if (!_EnteredCell)
            {
                this.BeginInvoke(new Action<DataGridViewCellEventArgs>(SetCurrentCellToPrevious), e);
                return;
            }

            base.OnCellEnter(sender, e);
        }

        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);

            if (e.ColumnIndex >= _StartColIndex)
            {
                SetRowCellsEnabledState(e.RowIndex, this[e.ColumnIndex, e.RowIndex]);
            }
        }

        protected override bool OnF5()
        {
            base.OnF5();
            // True when any row, not only the last, has a bound item. The last bound row becomes
            // the global tree detail only if none is set yet.
            bool lastRowHasData = Rows.Cast<DataGridViewRow>().Any(row => row.DataBoundItem != null);
            if (lastRowHasData && Global.TreeDetail == null)
            {
                Global.SetTreeDetail((TreeDetailVm)Rows.Cast<DataGridViewRow>().Last(row => row.DataBoundItem != null).DataBoundItem);
            }

            return lastRowHasData;
        }

        public override void OnLoad()
        {
            // Nothing loads unless the plot is variable radius. In that case the sector column is
            // forced visible before base.OnLoad, and the first non-frozen column marks where child
            // groups start.
            if (PlotMeasurement.IsVariableRadius)
            {
                var sectorColumn = Metadata.Columns.SingleOrDefault(col => col.Property == "TaggingSectorNumber");
                if (sectorColumn != null && sectorColumn.ColumnVisibility != ColumnVisibility.Normal)
                    sectorColumn.ColumnVisibility = ColumnVisibility.Normal;

                base.OnLoad();
                _StartColIndex = ((ColumnMetadata)Columns.Cast<DataGridViewColumn>().First(col => !col.Frozen)).Index;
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
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++) SetRowCellsEnabledState(i, null);
        }

        private void SetCurrentCellToPrevious(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > 0 && this[e.ColumnIndex - 1, e.RowIndex].Visible)
                CurrentCell = this[e.ColumnIndex - 1, e.RowIndex];
        }

        public override void SetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell = null)
        {
            TreeDetailVm row;
            row = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
            if (row == null)
                return;

            Guid? id = row.SiteVisitId;

            // Only rows of the current site visit are adjusted; other rows keep their present
            // state.
            if (id == null || id != Global.GetSiteVisitId(SiteVisitSequence.Current))
                return;

            if (!row.MeasurementAnomaly.IsNullOrWhiteSpace())
            {
                Rows[rowIndex].Cells.Cast<DataGridViewCell>().ForEach(cell =>
                {
                    cell.ReadOnly = true;
                    cell.Style.BackColor = Theme.DisabledBackColor;
                    cell.Style.ForeColor = Theme.DisabledForeColor;
                });
                return;
            }

            bool enabled = false;

            IEnumerable<DataGridViewCell> lastPropertyCell = null;

            // Cells are reversed so groups are read from the rightmost. A changed cell outside
            // this range ends the method early.
            var listGridViewCells = Rows[rowIndex].Cells.Cast<DataGridViewCell>().Skip(_StartColIndex).Reverse()
                .ToList();

            if (changedCell != null && !listGridViewCells.Any(cell => cell == changedCell))
                return;

            var foreColor = RowForeColor(rowIndex);
            var backColor = RowBackColor(rowIndex);

            // Once a group holding any value is met, it and every group to its left are enabled.
            // The last disabled group seen, the leftmost empty one, is reopened afterwards. With
            // width 2 and cells A B C D where only B holds a value, [D,C] is disabled and then
            // reopened, and [B,A] is enabled. If all cells are empty, only [B,A] is reopened.
            while (listGridViewCells.Any())
            {
                List<DataGridViewCell> currentChildDataList = listGridViewCells.Take(_numPropertiesInChildItem).ToList();
                listGridViewCells = listGridViewCells.Skip(_numPropertiesInChildItem).ToList();

                enabled = enabled || currentChildDataList.Any(cell => cell.Value != null);

                currentChildDataList.ForEach(cell => ToggleCellEnabledState(cell, enabled, foreColor, backColor));
                if (!enabled)
                    lastPropertyCell = currentChildDataList;
            }

            if (lastPropertyCell != null)
                lastPropertyCell.ForEach(cell => ToggleCellEnabledState(cell, true, foreColor, backColor));
        }
    }
}
