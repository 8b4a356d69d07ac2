/*
 * Edits the log assessments of one tree measurement and keeps the global current log assessment
 * pointing at the row in use. Enter on the PercentSound column opens a net factor dialog for that
 * log. F5 switches to the tree details list view. New rows get the next log number, the tree
 * measurement Id and a PercentSound of 100, and the log sequence is re-checked after adds and
 * deletes.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Grid.TreeDetail
{
    public class LogAssessmentsGrid : SelfTrackingGridView<IdSelfTrackingCollection<LogAssessment>, LogAssessment>
    {
        #region Properties

        /// <summary>
        /// Stamped onto each new log assessment, and used to recognise validation errors that
        /// belong to the tree measurement rather than to a log.
        /// </summary>
        public Guid TreeMeasurementId { get; set; }

        #endregion

        #region Event Handlers

        public override bool OnEnterKey()
        {
            // The dialog reads the log from Global.TreeDetail.LogAssessments by row index, not
            // from the grid row. If the guard fails on the PercentSound column, nothing happens
            // and true is still returned.
            var result = Columns[CurrentCell.ColumnIndex].DataPropertyName == "PercentSound";
            if(result && Global.TreeDetail != null && Global.TreeDetail.LogAssessments != null && Global.TreeDetail.LogAssessments.Count > CurrentCell.RowIndex)
            {
                var logAssessment = Global.TreeDetail.LogAssessments[CurrentCell.RowIndex];

                if (logAssessment != null)
                {
                    // The net factor needs the log length, so a null Length gives a warning
                    // instead of the dialog.
                    if (logAssessment.Length != null)
                    {
                        var isReadOnly = (Global.TreeDetail != null) && Global.TreeDetail.IsReadOnly;
                        var dlg = Injector.Resolve<INetFactorDlg>
                            (Injector.IsParameter(logAssessment, "logAssessment"),
                             Injector.IsParameter(isReadOnly, "isReadOnly"));
                        dlg.ShowDialog();
                    }
                    else
                    {
                        ToolTip.Set("Enter log length to calculate Net Factor.", ErrorType.Warning, false);
                        UI.Textboxes.Msg.Warn("Enter log length to calculate Net Factor.");
                    }
                }
                else
                {
                    ToolTip.Set("Please enter data for the log grade.", ErrorType.Warning);
                }
            }
            else if(!result)
            {
                // Columns other than PercentSound fall back to the base Enter handling and its
                // result.
                result = base.OnEnterKey();
            }
            // The cell is flagged dirty whenever the result is true, including when the dialog was
            // shown.
            NotifyCurrentCellDirty(result);
            return result;
        }

        protected override bool OnF5()
        {
            // Captured before base.OnF5 runs; it is used below to choose which field the target
            // view should focus.
            var currenctCell = CurrentCell;
            base.OnF5();
            // Falls back to the last row when there is no current row.
            Global.LogAssessment = CurrentRow != null ? CurrentRow.DataBoundItem as LogAssessment : Rows[RowCount - 1].DataBoundItem as LogAssessment;
            var viewInfo = DynamicView(ViewMetadataProvider.ViewType("Tree Details List"), "Tree Details List",Global.TreeDetail.Id, typeof(TreeDetailVm));
            // With no log assessment, the current column (or "Grade" when there was no cell) is
            // mapped through the view mapping to a property on the destination view.
            if (Global.LogAssessment == null)
            {
                var destination = DynamicParent.ViewMappingProvider[new ViewMappingKey("Tree Details", "Tree Details List")];
                var source = new ControlInfo(Name, currenctCell == null ? "Grade" : currenctCell.OwningColumn.DataPropertyName);
                viewInfo.Property = destination.DestinationControl(source).Property;
            }
            ViewManager.Select(viewInfo);
            return true;
        }

        protected override void OnItemAdded(int index, LogAssessment logAssessment)
        {
            // Example: existing log numbers 1, 2 and 4 give the new log number 5, and an empty
            // collection gives 1.
            logAssessment.LogNumber = Collection.Any() ? Collection.Max(la => la.LogNumber) + 1 : 1;
            logAssessment.TreeMeasurementId = TreeMeasurementId;
            logAssessment.PercentSound = 100;
            Global.LogAssessment = logAssessment;
            base.OnItemAdded(index, logAssessment);
            // Deferred with BeginInvoke so that the sequence check runs after the add has finished
            // being processed.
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
            var logAssessment = Rows[e.RowIndex].DataBoundItem as LogAssessment;
            // A row without a bound item falls back to the tree detail's log list at the same
            // index, if it has one.
            if (logAssessment == null && Global.TreeDetail.LogAssessments.Count > e.RowIndex)
            {
                logAssessment = Global.LogAssessment = Global.TreeDetail.LogAssessments[e.RowIndex];
            }
            if (logAssessment != null)
            {
                Global.LogAssessment = logAssessment;
            }
        }

        protected override void SelectCell(string property, Guid? instanceId, ValidationResult validationResult)
        {
            base.SelectCell(property, instanceId, validationResult);
            if (!instanceId.HasValue)
            {
                // With no instance Id, the error is shown on the property's column in the first
                // row.
                CurrentCell = this[property, 0];
                CurrentCell.Selected = true;
            }
        }

        public override void SelectValidationError(ValidationResult validationResult)
        {
            // Errors raised on the tree measurement itself only focus the grid, since no single
            // row owns them.
            if (validationResult.InstanceId == TreeMeasurementId)
            {
                Focus();
            }
            else
            {
                base.SelectValidationError(validationResult);
            }
        }

        #endregion
    }
}
