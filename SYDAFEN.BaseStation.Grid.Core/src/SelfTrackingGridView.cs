/*
 * Metadata grid over a self-tracking collection that moves the selection to a property of an
 * instance and highlights validation errors. Select and SelectValidationError defer their work
 * with BeginInvoke, and both end in SelectCell. SelectCell finds the row by instance id and the
 * cell by data property, falling back to the first editable visible column. When a validation
 * error's instance is in no row, or locating its cell throws, the instance's results are cleared,
 * republished and a tool-tip message is shown.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Validation.Event.Validation;
using SYDAFEN.Common.UI.Validation;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.BaseStation.Grid.Core
{
    public class SelfTrackingGridView<TCollection, T> : MetadataGridView<TCollection, T>, IValidationErrorSelector, IViewSelector
        where TCollection : Collection<T>, IIdSelfTrackingCollection<T>, new()
        where T : IdSelfTracking, new()
    {
        private IValidationOccurred _validationOccurred;
        /// <summary>
        /// Resolved from the injector on first use, then reused.
        /// </summary>
        protected IValidationOccurred ValidationOccurred => _validationOccurred ?? (_validationOccurred = Injector.Resolve<IValidationOccurred>());

        public override void BindSource(TCollection collection)
        {
            // Tracking is off while the base binds, so the binding's own changes are not recorded.
            // If BindSource throws, tracking stays off.
            collection.TrackingOff();
            base.BindSource(collection);
            collection.TrackingOn();
        }

        private void CleanupValidations(ValidationResult validationResult)
        {
            // Collects every global validation result for the same instance. Each one is cleared
            // in place and published again rather than removed from the list.
            var theResults = Global.ValidationResults.Where(result => result.InstanceId == validationResult.InstanceId).ToList();

            if (theResults.Any())
            {
                theResults.ForEach(result =>
                {
                    result.Message = null;
                    result.ResetTracking();
                    ValidationOccurred.Publish(result);
                });
                ToolTip.Set("The validation has been removed and the list of validations has been corrected.", ErrorType.Error);
            }
        }

        private void InternalSelect(ViewInfo viewInfo)
        {
            SelectCell(viewInfo.Property, viewInfo.InstanceId, null);
        }

        private void InternalSelectValidationError(ValidationResult validationResult)
        {
            var index = -1;
            // A result with an empty instance id is tied to no row.
            var isBasic = validationResult.InstanceId == Guid.Empty;

            if (!isBasic)
            {
                // Rows without a bound item are skipped before counting, so the index matches Rows
                // only while every earlier row is bound.
                index = Rows.Cast<DataGridViewRow>()
                    .Select(row => (IdSelfTracking)row.DataBoundItem)
                    .Where(ist => ist != null)
                    .IndexOf(t => t.Contains(validationResult.InstanceId));
            }

            // No row holds the instance, so the error cannot be shown; its results are cleaned up
            // instead.
            if (index == -1 && !isBasic)
            {
                CleanupValidations(validationResult);
                return;
            }

            try
            {
                string dataProperty = null;

                if (!validationResult.Properties.Any())
                {
                    // First throws when no column is both editable and visible; the catch then
                    // cleans up.
                    dataProperty = Columns.Cast<DataGridViewColumn>().First(column => !column.ReadOnly && column.Visible).DataPropertyName;
                }
                else
                {
                    // A result with an empty instance id still has index -1 here, so it is pointed
                    // at the first row. An empty grid keeps -1, and the indexer below throws into
                    // the catch.
                    if(isBasic && index < 0 && Rows.Count > 0) {
                        index = 0;
                    }

                    // Prefers an error property whose cell in that row is still empty, matched by
                    // data property or column name. For example, with properties [Name, Code] and
                    // only Code empty, Code is chosen.
                    var theCell = Rows[index].Cells.Cast<DataGridViewCell>().FirstOrDefault(
                        c => c.Value == null && validationResult.Properties.Any(name => name == c.OwningColumn.DataPropertyName || name == c.OwningColumn.Name));
                    if (theCell != null)
                        dataProperty = theCell.OwningColumn.DataPropertyName;
                }

                if (dataProperty == null)
                {
                    // Falls back to the first listed property even if no column shows it;
                    // SelectCell then picks a fallback column.
                    dataProperty = validationResult.Properties.FirstOrDefault();
                }

                if (dataProperty != null)
                {
                    // An empty property list colors nothing, so the row index is not used in that
                    // case.
                    SetValidationErrorBackground(validationResult.Properties, dataProperty, index);
                    SelectCell(dataProperty, validationResult.InstanceId, validationResult);
                }
            }
            catch
            {
                CleanupValidations(validationResult);
            }
        }

        protected override void OnItemAdded(int index, T item) {
            base.OnItemAdded(index, item);

            // Deferred so the flag is set after the current message, including the base add
            // handling, has finished.
            BeginInvoke(new Action(() => { item.IsPlaceHolder = true; }));
        }

        public void Select(ViewInfo viewInfo)
        {
            BeginInvoke(new Action(() => { InternalSelect(viewInfo); }));
        }

        protected virtual void SelectCell(string property, Guid? instanceId, ValidationResult validationResult)
        {
            try
            {
                if (property != null)
                {
                    // A row matches when any instance id of its bound item equals the target. With
                    // no match the first row is used. SingleOrDefault throws on two matches and
                    // First on an empty grid; the empty catch then leaves the selection unchanged.
                    var theRow =
                        Rows.Cast<DataGridViewRow>().SingleOrDefault(r => r.DataBoundItem != null && ((IInstanceIds)r.DataBoundItem).InstanceIds.Any(id => id == instanceId)) ??
                        Rows.Cast<DataGridViewRow>().First();

                    var theCells = theRow.Cells.Cast<DataGridViewCell>();

                    var theCell = theCells.SingleOrDefault(c => c.OwningColumn.DataPropertyName == property);

                    if (theCell == null)
                    {
                        //If the column is hidden or has a readonly status for the target property we search for the first available one
                        var theColumn = Columns.Cast<DataGridViewColumn>().First(column => !column.ReadOnly && column.Visible);
                        theCell = theCells.FirstOrDefault(c => c.OwningColumn == theColumn);
                    }

                    // Deferred so the selection happens after pending grid work. MustColorRows is
                    // set before the current cell moves.
                    BeginInvoke(new Action(() =>
                    {
                        MustColorRows = true;
                        // A missing or hidden target falls back to the first visible cell of the
                        // row.
                        if (theCell == null || !theCell.Visible) {
                            theCell = theCells.FirstOrDefault(c => c.Visible);
                        }
                        CurrentCell = theCell;
                        
                        if (CurrentCell != null)
                        {
                            BeginInvoke(new Action(() =>
                            {
                                //preserve the event order that the validation is fired
                                CurrentCell.Selected = true;

                                // The grid gets focus first, then any open editing control, so the
                                // editor ends up focused.
                                if (!Focused)
                                    Focus();

                                if (EditingControl != null && !EditingControl.Focused)
                                    EditingControl.Focus();
                            }));
                        }
                    }));
                }
            }
            catch {}
        }

        public virtual void SelectValidationError(ValidationResult validationResult)
        {
            // The search runs later on the UI thread, so this returns before any selection or
            // cleanup happens.
            BeginInvoke(new Action<ValidationResult>(InternalSelectValidationError), validationResult);
        }

        private void SetValidationErrorBackground(IEnumerable<string> errorFields, string dataPropertyName, int rowIndex)
        {
            // Colors every error field in the row except the one being selected. For example, with
            // errors [Name, Code] and Code selected, only the Name cell is colored.
            // SingleOrDefault throws if two columns match one field.
            errorFields.Where(field => field != dataPropertyName).ForEach(field =>
            {
                DataGridViewCell theCell =
                    Rows[rowIndex].Cells.Cast<DataGridViewCell>().SingleOrDefault(c => c.OwningColumn.Name == field || c.OwningColumn.DataPropertyName == field);

                if (theCell != null)
                {
                    theCell.Style.ForeColor = _Metadata.ErrorForeColor;
                    theCell.Style.BackColor = _Metadata.ErrorBackColor;
                    InvalidateCell(theCell);
                }
            });
        }
    }
}
