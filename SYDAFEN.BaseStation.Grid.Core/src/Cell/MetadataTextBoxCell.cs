using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core.Column;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Code;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

// ReSharper disable UseObjectOrCollectionInitializer
// ReSharper disable UseStringInterpolation

namespace SYDAFEN.BaseStation.Grid.Core.Cell
{
    /// <summary>
    /// Text cell whose input rules, lookup dialog and default value come from its column's
    /// metadata.
    /// </summary>
    public class MetadataTextBoxCell : DataGridViewTextBoxCell
    {
        #region Fields

        /// <summary>
        /// Static, so the last KeyDown is shared by every cell of this type, not kept per cell.
        /// </summary>
        private static KeyEventArgs _keyDownArgs;
        private MetadataTextBoxColumn _column;
        private bool _readOnly;
        private IGlobal _global;

        #endregion Fields

        #region Properties

        private MetadataTextBoxColumn Column => _column ?? (_column = (MetadataTextBoxColumn)OwningColumn);

        protected IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

        /// <summary>
        /// Gets/Sets whether the enter key should be ignored.
        /// </summary>
        public bool IgnoreEnterKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the cell is read-only, also checks row/column read only indicators.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the cell is is read-only; otherwise, <see langword="false" />.
        /// The default is <see langword="false" />.
        /// </returns>
        public override bool ReadOnly
        {
            // The cell counts as read-only when its row or column is read-only, whatever was set
            // on the cell.
            get { return OwningRow.ReadOnly || OwningColumn.ReadOnly || _readOnly; }
            set
            {
                try
                {
                    _readOnly = value;
                }
                catch
                {
                }
            }
        }

        #endregion Properties

        #region Methods

        public void HandleKeyDown(KeyEventArgs e)
        {
            if (!ReadOnly)
            {
                // The column index is passed where the row index is expected.
                OnKeyDown(e, Column.Index);
            }
        }

        public void HandleKeyPress(KeyPressEventArgs e)
        {
            if (!ReadOnly)
            {
                OnKeyPress(e, Column.Index);
            }
        }

        public void HandleKeyUp(KeyEventArgs e)
        {
            if (!ReadOnly)
            {
                OnKeyUp(e, Column.Index);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            var columnMetadata = ((MetadataTextBoxColumn)OwningColumn).Metadata;

            if (DataGridView.EditingControl != null)
            {
                // Digit and year columns take numbers only and skip the upper-case setup below.
                if (columnMetadata.CharType == CharType.Number || columnMetadata.NumericType == Numeric.Y || columnMetadata.NumericType == Numeric.y)
                {
                    ((TextBox)DataGridView.EditingControl).NumbersOnly();
                    return;
                }

                // Lookup columns and columns that allow upper-case letters force upper case, so
                // typed codes match.
                if (!string.IsNullOrEmpty(columnMetadata.LookupSource) || ((columnMetadata.CharType.HasValue && ((columnMetadata.CharType.Value & (CharType.Letter | CharType.Upper)) == (CharType.Letter | CharType.Upper)))))
                {
                    ((TextBox)DataGridView.EditingControl).ForceUpper();
                }
                else
                {
                    ((TextBox)DataGridView.EditingControl).RemoveStyles();
                }
            }
        }

        /// <summary>
        /// Mono's grid commits a cell that was entered and left untouched (.NET commits only a
        /// changed cell), which wrote "" where the value was null: there the text the cell shows
        /// parses back to the cell's own value, so nothing new is written.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            if (MetadataGridView<Collection<object>, object>._IsMono && RowIndex >= 0 && Equals(formattedValue, FormattedValue))
            {
                return Value;
            }

            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        public virtual bool OnCtrlPeriodKey()
        {
            return this.HandleDefaultValueKey(((MetadataTextBoxColumn)OwningColumn).Metadata);
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            if (ReadOnly)
            {
                return;
            }

            if (CodeButtonCell.IsDefaultValueKey(e))
            {
                e.Handled = OnCtrlPeriodKey();
            }

            if (!e.Handled && ((MetadataTextBoxColumn)OwningColumn).Metadata != null)
            {
                // Since we cannot target KeyDown with an anonymous method, keep a copy.
                _keyDownArgs = e;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            // Tab and keys used for the default value skip the metadata key checks.
            if (e.KeyChar == '\t' || ControlExtension.KeyCharHasDefaultValue(e.KeyChar, ((MetadataTextBoxColumn)OwningColumn).Metadata, Value))
            {
                return;
            }

            e.OnMetadataControlKeyPress(Column.Metadata);

            // If eg. cha-cha-cha, KeyPress fires for each key and KeyUp fires only when the last key ends.
            // Since BeginInvoke works asynchronously, keyDownArgs may change (to cha).  Therefore, we determined if OnMetadataColumnKeyPress above handled the event... and avoid.
            if (!e.Handled)
            {
                // Validate the circumstance when we are in KeyDown and navigate far away, i.e. with PageDown and other control keys; back... we will be completely out of context.  Also, do not worry about Alt - since cell editors do not support alt editing.
                if (_keyDownArgs != null)
                {
                    DataGridView.EditingControl?.BeginInvoke(new Action(() =>
                    {
                        // The grid may be gone when the posted action runs, for example after the
                        // cell was removed.
                        if (DataGridView != null)
                        {
                            _keyDownArgs.OnMetadataControlKeyUp(DataGridView.EditingControl, Column.Metadata);
                        }
                    }));
                }
            }
        }

        protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
        {
            // Swallows one Enter after IgnoreEnterKey is set, then clears the flag so later Enters
            // work normally.
            if (IgnoreEnterKey && e.KeyCode == Keys.Return)
            {
                IgnoreEnterKey = false;
                e.Handled = true;
                return;
            }

            if (Column.Metadata.LookupSource != null && DataGridView.EditingControl != null &&
                Column.Metadata.HasTool && e.KeyCode == Keys.Return)
            {
                // While editing, the typed text goes to the dialog as the starting code, not the
                // stored value.
                var text = IsInEditMode ? DataGridView.EditingControl.Text : Value;

                e.Handled = Column.Metadata.LookupSource != null;

                if (e.Handled)
                {
                    var dlg = Injector.Resolve<CodeDlg>(
                        Injector.IsParameter(Column.Metadata.LookupSource, "lookupSource"),
                        Injector.IsParameter(Column.Metadata.LookupFilter, "lookupFilter"),
                        Injector.IsParameter(text, "initialCode"));
                    dlg.ShowDialog();

                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        // Falls back to the global grid when this cell is no longer attached to
                        // one.
                        var editor = DataGridView ?? Global.DataGridView;

                        if (editor != null)
                        {
                            if (!editor.IsCurrentCellInEditMode)
                            {
                                // The editing control only exists in edit mode, so the selected
                                // code is written through it and then committed.
                                editor.BeginEdit(true);
                            }

                            ((TextBox)editor.EditingControl).Text = dlg.SelectedCode;
                            editor.EndEdit();
                        }
                        else
                        {
                            Value = dlg.SelectedCode;
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Back && DataGridView.IsCurrentCellInEditMode && DataGridView.EditingControl.Text.Length > 0)
            {
                // For the masked column, back space does not clear numbers, handle here.
                var c = (TextBox)DataGridView.EditingControl;
                // Removes the last character and keeps the caret at the end.
                c.Text = c.Text.Substring(0, c.Text.Length - 1);
                c.SelectionStart = c.TextLength;
                e.Handled = true;
            }

            if (!e.Handled)
            {
                base.OnKeyUp(e, rowIndex);
            }
        }

        #endregion Methods
    }
}
