/*
 * Edits the log assessments of one tree measurement and links the selected row to the shared
 * global log assessment. Enter on the PercentSound column opens the net factor dialog for that
 * log. F5 jumps to the tree details list view. Adding a log assigns the next log number and
 * defaults, and both adding and deleting re-run the log sequencing from DomainProcessor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.TreeDetail
{
	public class LogAssessmentsGrid : SelfTrackingGridView<IdSelfTrackingCollection<LogAssessment>, LogAssessment>
	{
		#region Properties

		public Guid TreeMeasurementId { get; set; }

		#endregion

		#region MetadataGridView Override

		public override bool OnEnterKey()
		{
			// The row index is used directly against the global tree's LogAssessments list, so
			// grid rows are expected to be in the same order as that list.
			if ((CurrentCell != null) && Columns[CurrentCell.ColumnIndex].DataPropertyName == "PercentSound" && (Global.TreeDetail != null) &&
			    (Global.TreeDetail.LogAssessments != null) && (Global.TreeDetail.LogAssessments.Count > CurrentCell.RowIndex))
			{
				LogAssessment selectedLog = Global.TreeDetail.LogAssessments[CurrentCell.RowIndex];
                // Casting to object makes this a reference null test that bypasses any overloaded
                // equality operator on LogAssessment.
                if (((object)selectedLog) != null)
                {
                    if (selectedLog.Length.HasValue)
                    {
                        bool isReadOnly = ((Global.TreeDetail != null) && Global.TreeDetail.IsReadOnly);
                        // The log and read-only flag are passed by constructor parameter name, so
                        // those names must match the dialog's constructor.
                        Injector.Resolve<INetFactorDlg>(Injector.IsParameter(selectedLog, "logAssessment"), Injector.IsParameter(isReadOnly, nameof(isReadOnly))).ShowDialog();
                    }
                    else
                    {
                        ToolTip.Set("Enter log length to calculate Net Factor.");
                        Msg.Warn("Enter log length to calculate Net Factor.");
                    }
                }
                else
                {
                    ToolTip.Set("Please enter data for the log grade.");
                }
            }
			else
			{
				return base.OnEnterKey();
			}

			// Returning true marks the key as handled whenever the PercentSound branch ran, even
			// if only a warning was shown.
			return true;
		}

		protected override bool OnF5()
		{
			// Captured before base.OnF5, which may move the current cell.
			DataGridViewCell currentCell = CurrentCell;

			base.OnF5();

			// With no current row, the last row is used. Its bound item may be null, for example
			// on the new-row placeholder.
			Global.LogAssessment = CurrentRow != null ? (LogAssessment)CurrentRow.DataBoundItem : (LogAssessment)(Rows[RowCount - 1].DataBoundItem);
			ViewInfo viewInfo = DynamicView(ViewMetadataProvider.ViewType("Tree Details List"), "Tree Details List", Global.TreeDetail.Id, typeof(TreeDetailVm));
            if (((object)Global.LogAssessment) == null)
			{
				// With no log selected, the target field comes from the view mapping for this grid
				// and column. Grade is used when no cell was current.
				viewInfo.Property = DynamicParent.ViewMappingProvider[new ViewMappingKey("Tree Details", "Tree Details List")].DestinationControl(new ControlInfo(Name, currentCell == null ? "Grade" : currentCell.OwningColumn.DataPropertyName)).Property;
            }

			ViewManager.Select(viewInfo);
			return true;
		}

		protected override void OnItemAdded(int index, LogAssessment logAssessment)
		{
			// Example: existing numbers 1, 2 and 4 give 5; an empty collection gives 1.
			logAssessment.LogNumber = Collection.Any() ? Collection.Max(la => la.LogNumber) + 1 : 1;
			logAssessment.TreeMeasurementId = TreeMeasurementId;
			logAssessment.PercentSound = 100;
			Global.LogAssessment = logAssessment;
			base.OnItemAdded(index, logAssessment);
			// Deferred with BeginInvoke so the sequence check runs after the current add has been
			// fully processed.
			BeginInvoke(new Action(() => DomainProcessor.EnsureCorrectLogSequence(Collection)));
		}

		protected override void OnItemDeleted(int index)
		{
			base.OnItemDeleted(index);
			DomainProcessor.EnsureCorrectLogSequence(Collection);
		}

        protected override void OnRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            base.OnRowEnter(sender, e);
            LogAssessment logAssessment = (LogAssessment)Rows[e.RowIndex].DataBoundItem;
            // A null bound item, as on an uncommitted row, falls back to the tree's list entry at
            // the same index.
            if (((object)logAssessment) == null && (Global.TreeDetail.LogAssessments.Count > e.RowIndex))
            {
                logAssessment = Global.LogAssessment = Global.TreeDetail.LogAssessments[e.RowIndex];
            }
            if (((object)logAssessment) != null)
            {
                Global.LogAssessment = logAssessment;
            }
        }

        protected override void SelectCell(string property, Guid? instanceId, ValidationResult validationResult)
		{
			base.SelectCell(property, instanceId, validationResult);
			if (!instanceId.HasValue)
			{
				// With no instance id the first row is selected, so the grid needs at least one
				// row.
				CurrentCell = this[property, 0];
				CurrentCell.Selected = true;
			}
		}

		public override void SelectValidationError(ValidationResult validationResult)
		{
			// An error reported on the tree measurement itself, rather than on one log, only
			// focuses the grid.
			if (validationResult.InstanceId == TreeMeasurementId)
			{
				Focus();
				return;
			}
			base.SelectValidationError(validationResult);
		}

		#endregion
	}
}
