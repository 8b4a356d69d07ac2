/*
 * Text box column that keeps the metadata it was built from and uses MetadataTextBoxCell as the
 * template for the cells of new rows.
 */
using SYDAFEN.BaseStation.Grid.Core.Cell;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core.Column
{
    public class MetadataTextBoxColumn : DataGridViewTextBoxColumn
    {
        public MetadataTextBoxColumn(ColumnMetadata columnMetadata)
        {
            Metadata = columnMetadata;
            CellTemplate = new MetadataTextBoxCell();
        }

        public ColumnMetadata Metadata { get; }
    }
}
