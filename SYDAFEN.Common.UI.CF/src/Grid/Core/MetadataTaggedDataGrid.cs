/*
 * Extends TaggedDataGrid so that column widths can be applied from GridMetadata.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Grid.Columns;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.UI.Grid.Core
{
    public class MetadataTaggedDataGrid : TaggedDataGrid
    {
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        public virtual void SetMetadata(GridMetadata metadata)
        {
            var index = 0;
            // The grid's Columns are treated as a list so that they can be addressed by position.
            var columns = Columns as List<DataGridCustomColumnBase>;

            foreach (var columnMetadata in metadata.Columns)
            {
                // index advances only when a width is present, so a metadata column with a null
                // Width does not use up a grid column. For example, widths 50, null, 80 set grid
                // columns 0 and 1 to 50 and 80.
                if (columnMetadata.Width != null)
                {
                    columns[index++].Width = (int)columnMetadata.Width;
                }
            }
        }
    }
}
