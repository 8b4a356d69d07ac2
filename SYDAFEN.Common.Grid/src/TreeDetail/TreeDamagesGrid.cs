/*
 * Edits the damage entries of one tree measurement: it keeps their sequence numbers contiguous,
 * mirrors the current row into Global.TreeDamage, and enables or disables a linked tree loss grid.
 * When the first column changes to damage code "O", the user is asked whether to clear existing
 * damage and loss. On yes, the collection is cut to its first entry, loss indicators are cleared,
 * the grid is locked, and a 250 ms one-shot timer later unlocks it through
 * FinishODamageCodeAdjustment. Most UI changes are queued with BeginInvoke so they run after the
 * current grid event returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.TreeDetail
{
	public class TreeDamagesGrid : SelfTrackingGridView<IdSelfTrackingCollection<TreeDamage>, TreeDamage>
	{
		public TreeLossIndicatorVmsGrid TreeLossGrid { get; set; }
		public Label TreeLossGridLabel { get; set; }
		public Guid TreeMeasurementId { get; set; }
		/// <summary>
		/// Captured in OnCellEnter on the code column so OnCellValueChanged prompts only when the
		/// code actually changes to "O".
		/// </summary>
		private string _prevDamageCode;
		/// <summary>
		/// Disposed both when it fires and when the grid is disposed.
		/// </summary>
		private System.Threading.Timer _oneShot;
		/// <summary>
		/// True from the "O" collapse until FinishODamageCodeAdjustment, so rewriting the first row
		/// to "O" does not prompt again.
		/// </summary>
		private bool _adjustingForODamageCode;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeOneShot();
			}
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
		public void InitializeNewDamage(TreeDamage treeDamage)
		{
			// Example: sequence numbers 1, 2, 4 give the new damage 5; an empty collection gives
			// 1.
			treeDamage.SequenceNumber = Collection.Any() ? Collection.Max(n => n.SequenceNumber) + 1 : 1;
			treeDamage.TreeMeasurementId = TreeMeasurementId;
			Global.TreeDamage = treeDamage;
		}
		protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
				_prevDamageCode = this[e.ColumnIndex, e.RowIndex].Value == null ? null : this[e.ColumnIndex, e.RowIndex].Value.ToString();
			}
			else if (e.ColumnIndex == 1 && this[0, e.RowIndex].Value != null)
			{
				// The hint lists the ratings allowed for the code in the same row's first column
				// under the current site purpose.
				ToolTip.Set(string.Format("Valid Ratings:{0}", LookupCache.DamageAgentAllowedValuesDescription(this[0, e.RowIndex].Value.ToString(), DataGlobal.SitePurpose.Value)));
			}
			base.OnCellEnter(sender, e);
		}
		protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(sender, e);
			if (e.ColumnIndex == 0 && e.RowIndex < RowCount)
			{
				var damageCode = this[0, e.RowIndex].Value == null ? null : this[0, e.RowIndex].Value.ToString().Trim();
				if (damageCode == "O" && damageCode != _prevDamageCode && !_adjustingForODamageCode)
				{
					// The answer is taken now but acted on only after this value-changed event
					// finishes.
					var remove = Msg.YN("Do you want to clear existing Damage and Loss for this tree?");
					BeginInvoke(new Action(() =>
										   {
											   if (remove)
											   {
												   _adjustingForODamageCode = true;
												   // The grid stays read-only with no current cell
												   // while rows are removed;
												   // FinishODamageCodeAdjustment lifts the lock.
												   CurrentCell = null;
												   ReadOnly = true;
												   var startCount = Global.TreeDetail.TreeDamages.Count;
												   if (startCount > 1)
												   {
													   // Example: three damages give RemoveRange(1, 2),
													   // keeping only the first entry, which then receives
													   // "O" whichever row was edited.
													   Global.TreeDetail.TreeDamages.RemoveRange(1, startCount - 1);
												   }
												   var td = Global.TreeDetail.TreeDamages.First();
												   td.DamageAgent = "O";
												   td.SeverityRatingValue = null;
												   CurrentCell = this[0, 0];
												   AllowUserToAddRows = false;
												   TreeLossGrid.Enabled = TreeLossGrid.AllowUserToAddRows = false;
												   TreeLossGrid.CurrentCell = null;
												   Global.TreeLossIndicator = null;
												   Global.TreeDetail.TreeLossIndicators.Clear();
												   Undo.Clear();
												   RunOneShot();
											   }
											   else
											   {
												   // On no, the last undo entry is popped and the
												   // rating cell's read-only state is recomputed from
												   // the row's code.
												   Undo.Pop();
												   SetRowCellsEnabledState(e.RowIndex, null);
											   }
										   }));
					return;
				}
				if (damageCode != "O")
				{
					// Any code other than "O" reopens the loss grid for up to 5 rows.
					TreeLossGrid.MaxRows = 5; // so enable for 5 rows
					SetRowCellsEnabledState(e.RowIndex, null);
					TreeLossGrid.Enabled = TreeLossGrid.AllowUserToAddRows = true;
					SetAddRows();
				}
				else
				{
					// An "O" code forbids new damage rows and locks the loss grid.
					AllowUserToAddRows = TreeLossGrid.Enabled = TreeLossGrid.AllowUserToAddRows = false;
				}
			}
			else
			{
				// Changes in other columns only recompute whether another row may be added.
				SetAddRows();
			}
		}
		protected override bool OnF5()
		{
			var currentCell = CurrentCell;
			base.OnF5();
			// With no current row, the last row's item is used.
			Global.TreeDamage = CurrentRow == null ? (TreeDamage) Rows[RowCount - 1].DataBoundItem : (TreeDamage) CurrentRow.DataBoundItem;
			var vi = DynamicView(ViewMetadataProvider.ViewType("Tree Details List"), "Tree Details List", Global.TreeDetail.Id, typeof(SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm));
			// With no damage selected, the target property comes from the current cell's column,
			// or DamageAgent if there is none.
			if (Global.TreeDamage == null)
			{
				var vm = DynamicParent.ViewMappingProvider[new ViewMappingKey("Tree Details", "Tree Details List")];
				var ci = new ControlInfo(Name, currentCell == null ? "DamageAgent" : currentCell.OwningColumn.DataPropertyName);
				vi.Property = vm.DestinationControl(ci).Property;
			}
			ViewManager.Select(vi);
			return true;
		}
		protected override void OnItemAdded(int index, TreeDamage treeDamage)
		{
			InitializeNewDamage(treeDamage);
			base.OnItemAdded(index, treeDamage);
		}
		protected override void OnItemDeleted(int index)
		{
			for (var i = 0; i < Collection.Count; i++)
			{
				// Renumbers from 1, e.g. deleting the second of 1, 2, 3 leaves 1, 2.
				Collection[i].SequenceNumber = i + 1;
			}
			base.OnItemDeleted(index);
		}

		public override void OnLoad()
		{
			base.OnLoad();
			// Queued so it runs after OnLoad returns.
			BeginInvoke(new Action(UpdateAddRowsOnLoad));
		}
		protected override void OnRowEnter(object sender, DataGridViewCellEventArgs e)
		{
			base.OnRowEnter(sender, e);
			var td = (TreeDamage)Rows[e.RowIndex].DataBoundItem;
			if (td != null)
			{
				Global.TreeDamage = td;
			}
		}
		protected override bool OnTabCmdKey()
		{
			var currentCell = CurrentCell;
			Commit();
			// Tab from the first row's code cell with a non-"O" code unlocks its rating cell and
			// advances; any other Tab is handled by the base class later.
			if (CurrentCell != null && CurrentCell == this[0, 0] && CurrentCell.Value != null && CurrentCell.Value.ToString().Trim() != "O")
			{
				this[1, CurrentCell.RowIndex].ReadOnly = false;
				AdvanceToNextCell(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
			}
			else
			{
				BeginInvoke(new Action(BaseTabCmdKey));
			}
			return true;
		}
		private void OnTimer(object state)
		{
			// System.Threading.Timer calls back on a pool thread, so the UI work is marshalled
			// with BeginInvoke.
			DisposeOneShot();
			BeginInvoke(new Action(FinishODamageCodeAdjustment));
		}
		private void RunOneShot()
		{
			// An infinite period makes the timer fire only once.
			_oneShot = new System.Threading.Timer(OnTimer, null, TimeSpan.FromMilliseconds(250), System.Threading.Timeout.InfiniteTimeSpan);
		}
		protected override void SelectCell(string property, Guid? instanceId, ValidationResult validationResult)
		{
			base.SelectCell(property, instanceId, validationResult);
			if (!instanceId.HasValue)
			{
				// Without an instance id, the property's column in the first row is selected.
				CurrentCell = this[property, 0];
				CurrentCell.Selected = true;
			}
		}
		private void SetAddRows()
		{
			BeginInvoke(new Action(() =>
								   {
									   // Example: with MaxRows 3 and two bound rows, adding stays
									   // allowed; the new-row placeholder has no bound item and is
									   // not counted.
									   AllowUserToAddRows = Rows.Cast<DataGridViewRow>().Count(r => r.DataBoundItem != null) < _Metadata.MaxRows;
									   Invalidate();
								   }));
		}
		public virtual void SetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell)
		{
			if (rowIndex < RowCount)
			{
				var damageAgentCell = this[0, rowIndex];
				// The code is read now, while the read-only flag is applied later on the UI queue.
				string code = damageAgentCell.Value == null ? null : damageAgentCell.Value.ToString().Trim();
				BeginInvoke(new Action(() =>
									   {
										   this[1, rowIndex].ReadOnly = code == "O";
									   }));
			}
		}
		public override void SelectValidationError(ValidationResult validationResult)
		{
			// Errors that belong to the measurement itself, not to a single damage, only focus the
			// grid.
			if (validationResult.InstanceId == TreeMeasurementId)
			{
				Focus();
			}
			else
			{
				base.SelectValidationError(validationResult);
			}
		}
		private void UpdateAddRowsOnLoad()
		{
			// Adding rows is allowed only while no damage carries code "O".
			AllowUserToAddRows = Collection.All(td => td.DamageAgent.IsNullOrWhiteSpace() || td.DamageAgent.Trim() != "O");
			SetRowCellsEnabledState(0, null);
		}
		private void BaseTabCmdKey()
		{
			base.OnTabCmdKey();
		}
		private void FinishODamageCodeAdjustment()
		{
			ReadOnly = false;
			AllowUserToAddRows = false;
			SetRowCellsEnabledState(0, null);
			_adjustingForODamageCode = false;
			// If an editor is open, its text is selected so the next keystroke replaces it.
			if (EditingControl != null && EditingControl.Visible)
			{
				((TextBox)EditingControl).SelectAll();
				EditingControl.Focus();
			}
		}
	}
}
