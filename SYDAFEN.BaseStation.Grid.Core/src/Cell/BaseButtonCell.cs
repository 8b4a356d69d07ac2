/*
 * Button cell for the metadata grids that counts as read-only whenever its row or column is, and
 * uses the Popup flat style except when running under Mono.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core.Cell
{
    public class BaseButtonCell : DataGridViewButtonCell
    {
        public BaseButtonCell() {
            // Mono's button cell refuses Popup (it throws); there the cell keeps its standard style.
            if (!MetadataGridView<Collection<object>, object>._IsMono)
            {
                FlatStyle = FlatStyle.Popup;
            }
        }

        public override bool ReadOnly
        {
            // A cell is read-only if its own flag, its row's or its column's is set. The setter
            // writes only the cell's own flag, so clearing it leaves a read-only row or column in
            // force.
            get => OwningRow.ReadOnly || OwningColumn.ReadOnly || base.ReadOnly;
            set => base.ReadOnly = value;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
