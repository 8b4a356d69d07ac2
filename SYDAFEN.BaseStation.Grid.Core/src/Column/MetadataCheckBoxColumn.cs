/*
 * Check box column that keeps the metadata it was built from and uses MetadataCheckBoxCell as the
 * template for the cells of new rows.
 */
using SYDAFEN.BaseStation.Grid.Core.Cell;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core.Column
{
    public class MetadataCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public MetadataCheckBoxColumn(ColumnMetadata columnMetadata)
        {
            Metadata = columnMetadata;
            CellTemplate = new MetadataCheckBoxCell();
        }

        public ColumnMetadata Metadata { get; }
    }
}
