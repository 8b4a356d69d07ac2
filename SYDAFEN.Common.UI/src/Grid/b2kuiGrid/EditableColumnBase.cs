using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// Base of the editable columns: while a cell is edited, the column's own control is laid over
    /// it and the value goes back through the control property that GetBoundPropertyName names.
    /// </summary>
    public abstract class EditableColumnBase : CustomColumnBase
    {
        private Control _hostedControl;
        private bool _readOnly;
        private bool _isEditing;
        private CurrencyManager _source;
        private int _rowNum;

        protected EditableColumnBase()
        {
        }

        protected EditableColumnBase(ColumnMetadata metadata)
        {
            Metadata = metadata;
        }

        /// <summary>
        /// The column metadata it was built from, or null.
        /// </summary>
        protected ColumnMetadata Metadata { get; private set; }

        public override bool ReadOnly { get { return _readOnly; } set { _readOnly = value; } }

        /// <summary>
        /// The editing control, made on first use.
        /// </summary>
        protected Control HostedControl
        {
            get
            {
                if (_hostedControl == null)
                {
                    _hostedControl = CreateHostedControl();
                    _hostedControl.Visible = false;
                }
                return _hostedControl;
            }
        }

        protected abstract Control CreateHostedControl();

        protected abstract string GetBoundPropertyName();

        private PropertyDescriptor BoundProperty => TypeDescriptor.GetProperties(HostedControl)[GetBoundPropertyName()];

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
            if (ReadOnly || readOnly || !cellIsVisible || DataGridTableStyle == null)
                return;

            var grid = DataGridTableStyle.DataGrid;
            if (HostedControl.Parent != grid)
                grid.Controls.Add(HostedControl);

            _source = source;
            _rowNum = rowNum;
            BoundProperty.SetValue(HostedControl, displayText ?? FormatText(GetCellValue(source, rowNum)));
            HostedControl.Bounds = bounds;
            HostedControl.Visible = true;
            HostedControl.Focus();
            _isEditing = true;
        }

        /// <summary>
        /// Writes the control's value to the row; an empty text stores null.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (!_isEditing)
                return true;

            var value = BoundProperty.GetValue(HostedControl);
            if (value is string && ((string)value).Length == 0)
                value = null;

            try
            {
                SetCellValue(dataSource ?? _source, _rowNum, value);
            }
            catch (System.Exception)
            {
                return false;
            }

            EndEdit();
            Invalidate();
            return true;
        }

        protected override void Abort(int rowNum)
        {
            EndEdit();
            Invalidate();
        }

        protected override void ConcedeFocus()
        {
            EndEdit();
            base.ConcedeFocus();
        }

        private void EndEdit()
        {
            _isEditing = false;
            if (_hostedControl != null)
                _hostedControl.Visible = false;
        }
    }
}
