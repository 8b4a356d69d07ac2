/*
 * Defines a grid column whose cell editor is a borderless, multiline GridTextBox that copies the
 * column's alignment and grid when created. The column reports Text as its bound property name.
 */
namespace SYDAFEN.Common.UI.Grid.Columns
{
    using System.Windows.Forms;

    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.UI.Textboxes;

    public class DataGridCustomTextBoxColumn : DataGridCustomColumnBase
    {
        public DataGridCustomTextBoxColumn()
        {
            // Nothing to do here.
        }

        public DataGridCustomTextBoxColumn(ColumnMetadata metadata)
            : base(metadata)
        {
            // Nothing to do here.
        }

        public GridTextBox TextBox
        {
            // The as cast yields null instead of throwing when the hosted control is absent or is
            // not a GridTextBox.
            get { return HostedControl as GridTextBox; }
        }

        protected override Control CreateHostedControl()
        {
            // Alignment and DataGrid are copied at creation, so later changes to the column do not
            // reach a text box that already exists.
            return new GridTextBox
                       {
                           BorderStyle = BorderStyle.None,
                           Multiline = true,
                           TextAlign = Alignment,
                           Grid = DataGrid
                       };
        }

        protected override string GetBoundPropertyName()
        {
            return "Text";
        }
    }
}
