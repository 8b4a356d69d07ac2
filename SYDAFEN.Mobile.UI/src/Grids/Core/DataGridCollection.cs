/*
 * Builds grid behaviour in three layers: TaggedDataGrid2 keeps a list of objects parallel to the
 * rows, TaggedMetadataDataGrid2 adds lazily resolved services and applies column metadata to
 * widths and table styles, and DataGridCollection binds a typed collection and moves the current
 * cell in answer to validation and view selections. Both selection entry points marshal their work
 * onto the control's thread with BeginInvoke. Rows are found by matching an IIdSelfTracking Id
 * against an instance id, and columns by name in the DataTable used as DataSource. When a
 * validation's row can't be found, its results are cleared and republished and a tooltip reports
 * the correction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Grid.b2kuiGrid;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Event.Validation;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using System.Collections.ObjectModel;

namespace SYDAFEN.Mobile.UI.Grids.Core
{
    internal class TaggedDataGrid2 : DataGridBase2
    {
        #region Constructors

        public TaggedDataGrid2()
        {
            Tags = new List<object>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the tag at the current row's position, or null when that row has no tag.
        /// </summary>
        public object CurrentTag
        {
            get
            {
                return HasValidTagIndex ? Tags.ElementAt(CurrentRowIndex) : null;
            }
        }

        protected bool HasValidTagIndex
        {
            // True only when CurrentRowIndex is non-negative and below the tag count; e.g. with 3
            // tags, rows 0 to 2 qualify and row 3 does not.
            get { return CurrentRowIndex >= 0 && Tags.Count() >= (CurrentRowIndex + 1); }
        }

        /// <summary>
        /// Tags are matched to rows purely by position through CurrentTag.
        /// </summary>
        public ICollection<object> Tags { get; set; }

        #endregion

        #region Methods

        public void AddTag(object tag)
        {
            Tags.Add(tag);
        }

        /// <summary>
        /// With the list made in the constructor, only the first equal tag is removed and a missing
        /// tag is ignored.
        /// </summary>
        public void DeleteTag(object obj)
        {
            Tags.Remove(obj);
        }

        /// <summary>
        /// The guard tests the given index, so an index past the end is ignored.
        /// </summary>
        public void DeleteTag(int index)
        {
            if (index >= 0 && index < Tags.Count)
            {
                // Deletion goes through the value overload, so if the same tag also appears
                // earlier, that earlier copy is the one removed.
                DeleteTag(Tags.ElementAt(index));
            }
        }

        #endregion
    }

    internal class TaggedMetadataDataGrid2 : TaggedDataGrid2
    {
        #region Properties

        protected IGlobal Global
        {
            // Resolved from the injector on first use and cached in _global.
            get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
        }
        private IGlobal _global;

        public GridMetadata Metadata { get; set; }

        protected IViewManager ViewManager
        {
            // Resolved once on first use and cached in _viewManager.
            get { return _viewManager ?? (_viewManager = Injector.Resolve<IViewManager>()); }
        }
        private IViewManager _viewManager;
        #endregion

        #region Methods

        /// <summary>
        /// Walks up the Parent chain to the nearest IDynamicView and hands it this grid with the
        /// target view details, returning its ViewInfo. If no ancestor implements IDynamicView, the
        /// walk reaches a null parent and throws.
        /// </summary>
        protected ViewInfo DynamicView(Type nextViewType, string nextViewName, Guid instanceId, Type instanceType)
        {
            var parentControl = Parent;
            while (!(parentControl is IDynamicView))
            {
                parentControl = parentControl.Parent;
            }
            var result = ((IDynamicView)parentControl).DynamicView(
                this,
                nextViewType,
                nextViewName,
                instanceId,
                instanceType);
            return result;
        }

        // made virtual so that QA Grids can override
        public virtual void SetMetadata(GridMetadata metadata)
        {
            // Widths are copied in order only from entries that have one; an entry without a width
            // uses up no column, and entries past the column count are ignored. E.g. widths 40,
            // none, 60 set columns 0 and 1 to 40 and 60.
            var colIndex = 0;
            // If Columns is not a List<CustomColumnBase>, the cast gives null and the loop throws
            // at the first entry with a width.
            List<CustomColumnBase> customColumns = Columns as List<CustomColumnBase>;
            foreach (var colMetadata in metadata.Columns)
            {
                if (colMetadata.Width != null && colIndex < customColumns.Count)
                {
                    customColumns[colIndex++].Width = colMetadata.Width.Value;
                }
            }
        }


        // made virtual so that QA Grids can override
        public virtual void SetMetadata2(GridMetadata metadata)
        {
            // Stores the metadata, then rebuilds the table styles from scratch with one text
            // column per visible, labelled entry that has a width.
            Metadata = metadata;

            TableStyles.Clear();
            var colIndex = 0;
            List<CustomColumnBase> customColumns = Columns as List<CustomColumnBase>;
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            foreach (var colMetadata in metadata.Columns)
            {
                // An entry failing any of the three tests gets neither a style column nor a width,
                // so the next passing entry takes the next free column index.
                if (colMetadata.Width != null && colMetadata.Label != string.Empty && colMetadata.IsVisible)
                {
                    AddTextCol2(tableStyle, colMetadata.Property, colMetadata.Label, null, colMetadata.Width.Value, true, colMetadata);
                    // One index counts both style columns and custom columns, keeping the two in
                    // step.
                    customColumns[colIndex++].Width = colMetadata.Width.Value;

                }
            }
            TableStyles.Add(tableStyle);
        }

        #endregion
    }

    /// <summary>
    /// Collection stays null until BindSource is called, so Add and both selection paths need a
    /// bound collection first.
    /// </summary>
    internal abstract class DataGridCollection<TCollection, T> : TaggedMetadataDataGrid2, IValidationErrorSelector, IViewSelector
        where TCollection : Collection<T>, new()
        where T : new()
    {
        #region Properties
        public TCollection Collection { get; private set; }
        public void Add(T item)
        {
            Collection.Add(item);
        }

        public virtual void BindSource(TCollection collection)
        {
            // Only stores the reference; nothing is copied or displayed here.
            Collection = collection;
        }
 
        protected IToolTipChange ToolTip
        {
            // Resolved from the injector on first use and cached; ValidationOccurred below works
            // the same way.
            get { return _toolTip ?? (_toolTip = Injector.Resolve<IToolTipChange>()); }
        }
        private IToolTipChange _toolTip;

        protected IValidationOccurred ValidationOccurred
        {
            get { return _validationOccurred ?? (_validationOccurred = Injector.Resolve<IValidationOccurred>()); }
        }
        private IValidationOccurred _validationOccurred;

        #endregion

        #region Methods
        public virtual void SelectValidationError(ValidationResult validationResult)
        {
            // Queues the selection onto the control's thread and returns at once, so it can be
            // called from other threads.
            BeginInvoke((Action<ValidationResult>)InternalSelectValidationError, validationResult);
        }

        private void CleanupValidations(ValidationResult validationResult)
        {
            // Every global result for the same instance has its message and tracking cleared and
            // is republished; the tooltip shows only when at least one was found.
            var orphanedValidations = Global.ValidationResults.Where(result => result.InstanceId == validationResult.InstanceId).ToList();
            if (orphanedValidations.Any())
            {                
                orphanedValidations.ForEach(
                    result =>
                    {
                        result.Message = null;
                        result.ResetTracking();
                        ValidationOccurred.Publish(result);
                    }
                );

                ToolTip.Set("The validation has been removed and the list of validations has been corrected.", ErrorType.None);
            }
        }

        /// <summary>
        /// The column a selection lands in when no column is named or the named one is not found: the first.
        /// </summary>
        protected virtual int HomeColumnIndex
        {
            get { return 0; }
        }

        private void InternalSelectValidationError(ValidationResult validationResult)
        {
            // Only items implementing IIdSelfTracking can match; a result for an instance not in
            // the bound collection goes to cleanup.
            int rowIndex = Collection.IndexOf(t => t is IIdSelfTracking && ((IIdSelfTracking)t).Id == validationResult.InstanceId);
            if (rowIndex == -1)
            {
                CleanupValidations(validationResult);
            }
            else
            {
                try
                {
                    // Only the first named property picks the column; with none named,
                    // HomeColumnIndex is used.
                    string columnName = validationResult.Properties.FirstOrDefault();
                    int colIndex;
                    if (columnName != null)
                    {
                        // Any exception in this block, such as a DataSource that is not a
                        // DataTable, is handled by cleaning up the validation as if its row were
                        // missing.
                        colIndex = ((DataTable)DataSource).Columns.Cast<DataColumn>().IndexOf(col => col.ColumnName == columnName);
                    }
                    else
                    {
                        colIndex = HomeColumnIndex;
                    }
                    CurrentCell = new DataGridCell(rowIndex, colIndex);
                }
                catch
                {
                    CleanupValidations(validationResult);
                }
            }
        }

        public void Select(ViewInfo viewInfo)
        {
            // Also marshalled with BeginInvoke, so the cell moves after this call returns.
            BeginInvoke((Action<ViewInfo>) InternalSelect, viewInfo);
        }

        private void InternalSelect(ViewInfo viewInfo)
        {
            SelectCell(viewInfo.Property, viewInfo.InstanceId);
        }

        /// <summary>
        /// Does nothing when the instance isn't found or no column name is given; an unknown name
        /// falls back to HomeColumnIndex. Any exception is swallowed, leaving the selection where
        /// it was.
        /// </summary>
        protected virtual void SelectCell(string columnName, Guid? instanceId)
        {
            try
            {
                var rowIndex = Collection.IndexOf(t => t is IIdSelfTracking && ((IIdSelfTracking)t).Id == instanceId);
                if (rowIndex != -1)
                {
                    if (columnName != null)
                    {
                        var colIndex = ((DataTable)DataSource).Columns.Cast<DataColumn>().IndexOf(col => col.ColumnName == columnName);
                        if (colIndex == -1)
                        {
                            colIndex = HomeColumnIndex;
                        }
                        CurrentCell = new DataGridCell(rowIndex, colIndex);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
