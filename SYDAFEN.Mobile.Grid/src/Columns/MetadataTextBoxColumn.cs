/*
 * Text-box column built from ColumnMetadata that sets the input length limit and width, using
 * defaults where the metadata gives none. Only enabled, visible columns get an editing control: a
 * borderless, centred text box tied to the grid and the metadata that starts hidden.
 */
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Controls;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Panels;

namespace SYDAFEN.Mobile.Grid.Columns
{
    public class MetadataTextBoxColumn : DataGridViewColumn
    {
        public MetadataTextBoxColumn(ColumnMetadata columnMetadata, DataPanel dataPanel, HeaderPanel headerPanel,
            DataGridView dataGridView)
            : base(columnMetadata, dataPanel, headerPanel, dataGridView)
        {
            // A null MaxLen falls back to DomainConstants.MAX_STRING_LENGTH.
            MaxInputLength = columnMetadata.MaxLen ?? DomainConstants.MAX_STRING_LENGTH;
            // A null width falls back to Theme.CELL_WIDTH.
            Width = columnMetadata.Width.HasValue ? columnMetadata.Width.Value : Theme.CELL_WIDTH;

            if (Enabled && Visible)
            {
                var control = new DataGridViewTextBoxEditingControl();
              
                control.EditingControlDataGridView=dataGridView; 
                control.BorderStyle = System.Windows.Forms.BorderStyle.None;
                control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // A default control height of 35 or more is reduced to 29, so 40 becomes 29 while
                // 25 stays 25.
                InitializeControl(control, dataGridView, Width,control.Height >= 35 ? 29 : control.Height, columnMetadata.Font);
                control.SetMetadata(columnMetadata);
                control.Visible = false; 
            }
        }
        public int MaxInputLength { get; set; }
    }
}
