/*
 * Metadata grid bound to a self-tracking collection that can move the selection to an entity's
 * property on request, either for a view selection or for a validation error. Both entry points
 * queue their work with BeginInvoke. A validation error locates the row by instance id, selects
 * the cell of the first listed property, and colors the cells of the other listed properties in
 * error colors. If the row has gone, non-warning results for that instance are cleared,
 * republished and reported in the tooltip. It also keeps a trailing placeholder row for adding
 * entries when adding is allowed.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Event.Validation;

using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Row;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Mobile.Grid.Cells;
using DataGridViewRow = SYDAFEN.Mobile.Grid.Row.DataGridViewRow;
using DataGridViewCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewCell;

namespace SYDAFEN.Mobile.Grid.Core
{
    public class SelfTrackingGridView<TCollection, T> : MetadataGridView<TCollection, T>, IValidationErrorSelector, IViewSelector
        where TCollection : IdSelfTrackingCollection<T>, new() where T : IdSelfTracking, new()
    {
        #region IValidationErrorSelector Members
 
        public virtual void SelectValidationError(ValidationResult validationResult)
        {
            // Queued with BeginInvoke so the selection runs later on the grid's message loop
            // instead of inside the caller.
            BeginInvoke(new Action<ValidationResult>(InternalSelectValidationError), validationResult);
        }

        #endregion

        #region IViewSelector members
 
        public void Select(ViewInfo viewInfo)
        {
            BeginInvoke(new Action<ViewInfo>(InternalSelect), viewInfo);
        }

        #endregion

        private void CleanupValidations(ValidationResult validationResult)
        {
            // Warnings are left untouched; only other error types are cleared.
            if (validationResult.ErrorType != ErrorType.Warning)
            {
                // if it doesn't exist the Customer has already deleted the grid row so clean up the invalid validation
                List<ValidationResult> invalidValidations = Global.ValidationResults.Where(result => result.InstanceId == validationResult.InstanceId).ToList();
                if (invalidValidations.Any())
                {
                    IValidationOccurred validationOccurred = Injector.Resolve<IValidationOccurred>();
                    invalidValidations.ForEach(
                        result =>
                            {
                                result.Message = null;
                                result.ResetTracking();
                                // Each matching result is republished with no message and reset
                                // tracking through the resolved IValidationOccurred service.
                                validationOccurred.Publish(result);
                            });

                    ToolTip.Set("Invalid validation was removed.");
                }
            }
        }

        protected override int EnsureEmptyRowVisibility(int viewOriginRowIndex)
        {
            if (AllowUserToAddRows && !CannotAddRows)
            {
                // A placeholder row is added when the grid is empty or when the last row is bound
                // to a real, non-placeholder item; a last row with no bound item adds nothing.
                if (!Rows.Any() || (Rows.Last().DataBoundItem != null && !((ISelfTracking)Rows.Last().DataBoundItem).IsPlaceHolder))
                {
                    CreateEmptyRow();
                }
            }

            return base.EnsureEmptyRowVisibility(viewOriginRowIndex);
        }

        #region OnEvents

        private void InternalSelect(ViewInfo viewInfo)
        {
            SelectCell(viewInfo.Property, viewInfo.InstanceId, null);
        }

        private void InternalSelectValidationError(ValidationResult validationResult)
        {
            int index = -1;

            if (validationResult.InstanceId != Guid.Empty)
            {
                // The index counts only rows with a bound item, so it is used only to test for -1,
                // never as a row index.
                index =
                 Rows.Select(row => (IdSelfTracking)row.DataBoundItem).
                   Where(dbi => dbi != null).
                   IndexOf(t => t.Id == validationResult.InstanceId);
            }

            // An empty InstanceId skips the lookup and goes straight on to select the field.
            if (index == -1 && validationResult.InstanceId != Guid.Empty)
            {
                // if it doesn't exist the Customer has already deleted the grid row so clean up the invalid validation
                CleanupValidations(validationResult);
                return;
            }

            // Only the first listed property gets the current cell; SetValidationErrorBackground
            // colors the rest.
            string fieldName = validationResult.Properties.FirstOrDefault();

            if (fieldName != null)
            {
                SelectCell(fieldName, validationResult.InstanceId, validationResult);
                // Focus is queued as well, so it comes after the current cell change.
                BeginInvoke(new Action(() => Focus()));
            }
        }

        protected virtual void SelectCell(string columnName, Guid? instanceId, ValidationResult validationResult)
        {
            if (columnName != null)
            {
                // The row is matched by its bound item's Id against instanceId; rows without a
                // bound item are skipped.
                DataGridViewRow dataRow =
                  Rows.SingleOrDefault(
                    row => row.DataBoundItem != null && ((T)row.DataBoundItem).Id == instanceId);
                if (dataRow != null)
                {
                    if (!dataRow.Cells.Any(c => c.OwningColumn.Name == columnName || c.OwningColumn.DataPropertyName == columnName))
                    {
                        Log.Debug(String.Format("SelfTrackingGridView.SelectCell not find column {0}.", columnName));
                    }

                    // Lookup order is the column matching by Name or DataPropertyName, then the
                    // first editable cell, then the first cell, so a missing column still selects
                    // something in the row.
                    DataGridViewCell cell = dataRow.Cells.SingleOrDefault(c => c.OwningColumn.Name == columnName || c.OwningColumn.DataPropertyName == columnName) 
                                            ?? dataRow.Cells.FirstOrDefault(c => !c.ReadOnly) 
                                            ?? dataRow.Cells.First();

                    if (validationResult != null)
                    {
                        // For a validation error the highlighting of the other properties goes to
                        // SetCurrentCell as a callback.
                        SetCurrentCell(cell, false, () => SetValidationErrorBackground(validationResult.Properties));
                    }
                    else
                    {
                        SetCurrentCell(cell);
                    }
                }
            }
        }

        /// <summary>
        /// Reads CurrentRow, so it colors whichever row is current when it runs; properties with no
        /// matching cell are skipped.
        /// </summary>
        private void SetValidationErrorBackground(IEnumerable<string> errorFields)
        {
            errorFields.Skip(1).ForEach(
              field =>
                {
                    DataGridViewCell cell =
                      CurrentRow.Cells.SingleOrDefault(
                        c => c.OwningColumn.Name == field || c.OwningColumn.DataPropertyName == field);
                    if (cell != null)
                    {
                        cell.Style.ForeColor = _Metadata.ErrorForeColor;
                        cell.Style.BackColor = _Metadata.ErrorBackColor;
                        cell.Invalidate();
                    }
                });
        }

        #endregion
    }
}
