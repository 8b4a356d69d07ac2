/*
 * Extends an editable data grid with helpers that create text box columns. Each new column is
 * added both to a table style and to the grid's own Columns list, and SetColWidth later widens
 * those columns to fit loaded data. SetColWidth pairs the columns by position, so they must be
 * added in the same order as the DataTable's columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SYDAFEN.Common.UI.Grid.b2kuiGrid;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using System.Linq;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Grid.Core
{ 
    public class DataGridBase2 : EditableDataGrid
    { 
        public DataGridBase2()
        {
            Columns = new List<CustomColumnBase>();
        }
        
        public ICollection<CustomColumnBase> Columns { get; private set; }

        public Guid RowParentId { get; set; }

        /// <summary>
        /// Delegates to the overload below, then sets the alignment.
        /// </summary>
        public EditableTextBoxColumn AddTextCol(DataGridTableStyle s, string field, string caption, string format, int width, bool enabled, HorizontalAlignment align)
        {
            var col = AddTextCol(s, field, caption, format, width, enabled);
            col.Alignment = align;
            return col;
        }

        /// <summary>
        /// The column maps the given field and takes the caption as its header text. Passing
        /// enabled as false makes it read-only, and NullText is empty so nulls show blank.
        /// </summary>
        public EditableTextBoxColumn AddTextCol(DataGridTableStyle s, string field, string caption, string format, int width, bool enabled)
        {
            var col = new EditableTextBoxColumn
            {
                MappingName = field, 
                GoToNextColumnWhenTextCompleate = true,
                Width = Grid.Width(width), 
                HeaderText = caption, 
                ReadOnly = !enabled, 
                FormatInfo = null, 
                Format = format,
                NullText = string.Empty
            };
            s.GridColumnStyles.Add(col);
            // Recording the column in Columns lets SetColWidth resize it later.
            Columns.Add(col);
            return col;
        }

        public EditableTextBoxColumn AddTextCol2(DataGridTableStyle s, string field, string caption, string format,
                                                 int width, bool enabled, ColumnMetadata columnMetadata)
        {
            // Unlike AddTextCol, this builds the column from the given column metadata and sets it
            // editable.
            var col = new EditableTextBoxColumn(columnMetadata);
            col.Format = format;
            col.FormatInfo = null;
            col.HeaderText = caption;
            col.MappingName = field; 
            col.Width = Grid.Width(width);
            col.ReadOnly = false;
            col.NullText = string.Empty; 
            s.GridColumnStyles.Add(col);
            Columns.Add(col);
            return col;
        }

        public void SetColWidth(DataTable dt)
        {
            var numCols = dt.Columns.Count;
            var widths = new int[numCols];
            // Scans every row and keeps, for each column, the longest string length among its
            // values.
            dt.Rows.Cast<DataRow>().ForEach(
                row =>
                {
                    for (int i = 0; i < numCols; i++)
                    {
                        var val = row[i];
                        var len = val == null ? 0 : val.ToString().Length;
                        if (len > widths[i]) widths[i] = len;
                    }
                });
            var colIndex = 0;
            Columns.ForEach(col =>
            {
                // A longest length of 1 becomes 42; any other length is multiplied by 12, so 5
                // characters gives 60 and 0 gives 0. A column only ever widens, because the new
                // width is applied only when it exceeds the current one.
                var width = widths[colIndex] == 1 ? 42 : widths[colIndex]*12;
                if (width > col.Width) col.Width = width;
                // colIndex pairs the i-th grid column with the i-th DataTable column, so Columns
                // must not hold more entries than the table has columns.
                colIndex++;
            });
        }
    }
}
