#region

using System;
using System.Linq;
using System.Threading;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;

#endregion

namespace SYDAFEN.Common.Grid.TreeDetail
{
    public class TreeDamagesGrid : SelfTrackingGridView<IdSelfTrackingCollection<TreeDamage>, TreeDamage>
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the tree loss grid.
        /// </summary>
        /// <value>
        /// The tree loss grid.
        /// </value>
        public TreeLossIndicatorVmsGrid TreeLossGrid { get; set; }

        public System.Windows.Forms.Label TreeLossGridLabel { get; set; }

        public Guid TreeMeasurementId { get; set; }

        #endregion

        #region Instance Fields
        private Timer _oneShot;
        private bool _adjustingForODamageCode;


        #endregion

        #region IDynamicGrid members

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:SYDAFEN.Mobile.Grid.Core.DataGridView" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DisposeOneShot();
            base.Dispose(disposing);
        }

        private void DisposeOneShot()
        {
            if (_oneShot != null)
            {
                _oneShot.Dispose();
                _oneShot = null;
            }
        }


        /// <summary>
        /// Initializes the new damage.
        /// </summary>
        /// <param name="treeDamage">The tree damage.</param>
        public void InitializeNewDamage(TreeDamage treeDamage)
        {
            // Numbers the new damage one past the highest existing sequence number, or 1 when the
            // grid is empty; e.g. numbers 1, 2, 4 give 5, since gaps are only closed on delete.
            treeDamage.SequenceNumber = Collection.Any() ? Collection.Max(n => n.SequenceNumber) + 1 : 1;
            treeDamage.TreeMeasurementId = TreeMeasurementId;
            Global.TreeDamage = treeDamage;
        }

        /// <summary>
        /// Raises the <see cref="M:SYDAFEN.Mobile.Grid.Core.DataGridView.OnCellEnter(System.Object,SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs)" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="T:SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs"></see> that contains the event data.</param>
        protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 holds the severity rating, and its allowed values depend on the damage
            // agent already entered in column 0 of the same row, so the tooltip is only shown once
            // that agent is set.
            if (e.ColumnIndex == 1 && this[0, e.RowIndex].Value != null)
                ToolTip.Set($@"Valid Ratings:{
                        LookupCache.DamageAgentAllowedValuesDescription(this[0, e.RowIndex].Value.ToString(),
                            DataGlobal.SitePurpose.Value)
                    }");

            base.OnCellEnter(sender, e);
        }

        /// <summary>
        /// Raises the <see cref="E:SYDAFEN.Mobile.Grid.Core.DataGridView.CellValueChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="T:SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs"></see> that contains the event data.</param>
        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);

            // The row index is checked against RowCount because the change can come from a row
            // that has since been removed.
            if (e.ColumnIndex == 0 && e.RowIndex < RowCount)
            {
                var code = this[0, e.RowIndex].Value;
                var damageCode = code?.ToString().Trim();

                // The flag keeps the "O" value written back into the first row during the clear
                // from asking the question a second time.
                if (damageCode == "O" && !_adjustingForODamageCode)
                {
                    var remove = Msg.YN("Do you want to clear existing Damage and Loss for this tree?");
                    // The question is asked at once, but the clearing is deferred so that it does
                    // not change rows or the current cell while the grid is still raising the
                    // change event.
                    BeginInvoke(new Action(() =>
                    {
                        if (remove)
                        {
                            _adjustingForODamageCode = true;
                            // The current cell is cleared and the grid made read-only before rows
                            // are removed, so that no edit is committed into a row that is about
                            // to disappear.
                            CurrentCell = null;
                            ReadOnly = true;
                            var count = Global.TreeDetail.TreeDamages.Count;
                            // Only the first damage row is kept and it is rewritten to "O", so the
                            // tree ends up with exactly one damage entry whichever row the user
                            // typed "O" into.
                            if (count > 1)
                                Global.TreeDetail.TreeDamages.RemoveRange(1, count - 1);

                            var treeDamage = Global.TreeDetail.TreeDamages.First();
                            treeDamage.DamageAgent = "O";
                            treeDamage.SeverityRatingValue = null;
                            CurrentCell = this[0, 0];
                            AllowUserToAddRows = false;
                            TreeLossGrid.Enabled = TreeLossGrid.AllowUserToAddRows = false;
                            TreeLossGrid.CurrentCell = null;
                            Global.TreeLossIndicator = null;
                            Global.TreeDetail.TreeLossIndicators.Clear();
                            // Undo history is cleared because the entries it holds refer to damage
                            // and loss rows that no longer exist.
                            Undo.Clear();
                            // Editing is turned back on later from a timer callback, after the
                            // removals and the rebinding have settled; until then the grid stays
                            // read-only and the flag stays set.
                            RunOneShot();
                        }
                        else
                        {
                            // On refusal, the most recent undo entry is popped to drop the "O" the
                            // user typed.
                            Undo.Pop();
                            SetRowCellsEnabledState(e.RowIndex, null);
                        }
                    }));
                }
                else if (damageCode != "O")
                {
                    // For any other code, tree loss entry is opened again, up to five rows.
                    TreeLossGrid.MaxRows = 5;
                    SetRowCellsEnabledState(e.RowIndex, null);
                    TreeLossGrid.Enabled = TreeLossGrid.AllowUserToAddRows = true;
                    SetAddRows();
                }
                else
                {
                    // An "O" entered while a clear is still in progress only keeps new rows
                    // disabled, on this grid and on the loss grid.
                    AllowUserToAddRows = TreeLossGrid.Enabled = TreeLossGrid.AllowUserToAddRows = false;
                }
            }
            else
                SetAddRows();
        }

        /// <summary>
        /// Called when not overridden, returns <see langword="true" /> to indicate that the <b>F5</b> key was handled. 
        /// </summary>
        /// <returns>
        /// Returns <see langword="true" />.
        /// </returns>
        protected override bool OnF5()
        {
            // The current cell is captured before the base F5 handling, which may change it, so
            // the column can still be used to choose the target control below.
            var currentCell = CurrentCell;
            base.OnF5();

            // With no current row, the last row is used instead; this assumes the grid has at
            // least one row.
            Global.TreeDamage = CurrentRow == null
                ? (TreeDamage) Rows[RowCount - 1].DataBoundItem
                : (TreeDamage) CurrentRow.DataBoundItem;

            var viewInfo = DynamicView(ViewMetadataProvider.ViewType("Tree Details List"), "Tree Details List",
                Global.TreeDetail.Id, typeof (TreeDetailVm));

            // With no damage bound, the view instead targets the control mapped from this grid's
            // column, or DamageAgent when no cell was current.
            if (Global.TreeDamage == null)
            {
                var viewMapping = DynamicParent.ViewMappingProvider[
                    new Common.Processor.View.Core.ViewMappingKey("Tree Details", "Tree Details List")];
                var controlInfo = new Common.Processor.View.Core.ControlInfo(Name,
                    (currentCell == null) ? "DamageAgent" : currentCell.OwningColumn.DataPropertyName);
                viewInfo.Property = viewMapping.DestinationControl(controlInfo).Property;
            }

            ViewManager.Select(viewInfo);

            return true;
        }

        /// <summary>
        /// Raises the <see cref="E:SYDAFEN.Common.Grid.Core.SelfTrackingGridView`2.ItemAdded" /> event.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="treeDamage">The self tracking entity.</param>
        protected override void OnItemAdded(int index, TreeDamage treeDamage)
        {
            InitializeNewDamage(treeDamage);
            base.OnItemAdded(index, treeDamage);
        }

        /// <summary>
        /// Raises the <see cref="E:SYDAFEN.Common.Grid.Core.SelfTrackingGridView`2.ItemDeleted" /> event.
        /// </summary>
        /// <param name="index">The index.</param>
        protected override void OnItemDeleted(int index)
        {

            // After a delete, sequence numbers are rewritten as 1..n in collection order, so no
            // gaps remain.
            for (var i = 0; i < Collection.Count; i++)
                Collection[i].SequenceNumber = i + 1;

            base.OnItemDeleted(index);
        }

        /// <summary>
        /// Raises the <see cref="M:SYDAFEN.Mobile.Grid.Core.DataGridView.OnLoad" /> event.
        /// </summary>
        public override void OnLoad()
        {
            base.OnLoad();

            BeginInvoke((Action) (() =>
            {
                // New rows are allowed only while no row holds the "O" code, since "O" must stand
                // alone.
                AllowUserToAddRows = Collection.All(td => StringExtension.IsNullOrWhiteSpace(td.DamageAgent) || td.DamageAgent.Trim() != "O");
                SetRowCellsEnabledState(0, null);
            }));
        }

        /// <summary>
        /// Raises the <see cref="E:SYDAFEN.Mobile.Grid.Core.DataGridView.RowEnter" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="T:SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs"></see> that contains the event data.</param>
        protected override void OnRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            base.OnRowEnter(sender, e);

            var treeDamageRow = (TreeDamage) Rows[e.RowIndex].DataBoundItem;

            if (treeDamageRow != null)
                Global.TreeDamage = treeDamageRow;
        }

        /// <summary>
        /// Called when [timer].
        /// </summary>
        /// <param name="state">The state.</param>
        private void OnTimer(object state)
        {
            // The timer is disposed first so the one-shot cannot fire again; its callback runs on
            // a thread-pool thread, hence the BeginInvoke that follows.
            DisposeOneShot();

            BeginInvoke((Action) (() =>
            {
                ReadOnly = false;
                AllowUserToAddRows = false;

                SetRowCellsEnabledState(0, null);

                _adjustingForODamageCode = false;

                var cell = TreeLossGrid.CurrentCell;
                TreeLossGrid.CurrentCell = null;

                // Hiding the loss grid's editors and moving focus are queued behind the
                // current-cell reset, so they run after it has taken effect.
                BeginInvoke((Action) (() =>
                {
                    TreeLossGrid.Columns.ForEach(col => col.Control.Visible = false);
                    Focus();
                }));

                if (cell != null)
                    cell.Refresh();

                // Selecting all text in the current cell's editor assumes CurrentCell is set and
                // that its control is a TextBox.
                BeginInvoke((Action) (() =>
                {
                    ((System.Windows.Forms.TextBox) CurrentCell.Control).SelectAll();
                }));
            }));
        }

        /// <summary>
        /// Runs the one shot.
        /// </summary>
        private void RunOneShot()
        {
            // The timer fires once, 250 ms from now; Timeout.Infinite as the period prevents it
            // from repeating.
            _oneShot = new Timer(OnTimer, null, 250, Timeout.Infinite);
        }

        /// <summary>
        /// Selects the cell.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="validationResult">The validation result.</param>
        protected override void SelectCell(string property, Guid? instanceId, ValidationResult validationResult)
        {
            base.SelectCell(property, instanceId, validationResult);

            // With no instance id, the property's cell in the first row is selected.
            if (instanceId == null)
            {
                CurrentCell = this[property, 0];
                CurrentCell.Selected = true;
            }
        }

        private void SetAddRows()
        {
            BeginInvoke((Action) (() =>
            {
                // Only data-bound rows are counted, so the empty new-row placeholder does not
                // count toward MaxRows.
                AllowUserToAddRows = Rows.Cast<DataGridViewRow>().Count(r => r.DataBoundItem != null) < _Metadata.MaxRows;
                Invalidate();
            }));
        }

        /// <summary>
        /// Sets the state of the row cells enabled.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="changedCell">The changed cell.</param>
        public virtual void SetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell)
        {
            if (rowIndex < RowCount)
            {
                var cell = this[0, rowIndex];
                var code = cell.Value?.ToString().Trim();

                // The severity cell is made read-only when the agent is "O", since "O" has no
                // rating.
                BeginInvoke(new Action(() => { this[1, rowIndex].ReadOnly = code == "O"; }));
            }
        }

        /// <summary>
        /// Selects the validation error.
        /// </summary>
        /// <param name="validationResult">The validation result.</param>
        public override void SelectValidationError(ValidationResult validationResult)
        {
            // An error that belongs to the tree measurement itself has no row in this grid, so
            // only focus moves here.
            if (validationResult.InstanceId == TreeMeasurementId)
            {
                Focus();
            }
            else
                base.SelectValidationError(validationResult);
        }

        #endregion
    }
}
