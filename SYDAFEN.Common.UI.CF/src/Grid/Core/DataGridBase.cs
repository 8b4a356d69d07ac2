/*
 * Extends the WinForms DataGrid so it keeps its own list of the custom text column styles it
 * creates. The AddTextCol overloads and AddTextCol2 each build a column, attach it both to the
 * given table style and to Columns, and return it for further setup. SetColWidth later walks that
 * same list and widens each column from the longest value in the matching DataTable column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Grid.Columns;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using System.Data;
using SYDAFEN.Common.UI.Utility;
using SYDAFEN.Common.Domain.Base;
using SYDAFEN.Common.ViewModel.Base;
using SYDAFEN.Common.Utility.Extensions.Objects;
using System.Linq.Expressions;
using SYDAFEN.Common.Domain.Utility;
using System.ComponentModel;

namespace SYDAFEN.Common.UI.Grid.Core
{
    public class DataGridBase : DataGrid, ISupportInitialize
    {
        /// <summary>
        /// Both ISupportInitialize members are empty, so init batching calls have no effect on this
        /// grid.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public DataGridBase()
        {
            Columns = new List<DataGridCustomColumnBase>();
        }

        public ICollection<DataGridCustomColumnBase> Columns { get; private set; }

        public Guid RowParentId { get; set; }

        /// <summary>
        /// The base version adds nothing and reports false; a subclass has to override it to
        /// support adding rows.
        /// </summary>
        public virtual bool AddRow()
        {
            return false;
        }

        /// <summary>
        /// The six-argument overload has already registered the column, so the alignment is set on
        /// the live column instance.
        /// </summary>
        public DataGridCustomTextBoxColumn AddTextCol(DataGridTableStyle s, string field, string caption, string format, int width, bool enabled, System.Windows.Forms.HorizontalAlignment align) {
            DataGridCustomTextBoxColumn dgtc = AddTextCol(s, field, caption, format, width, enabled);
            dgtc.Alignment = align;

            return dgtc;
        }

        public DataGridCustomTextBoxColumn AddTextCol(DataGridTableStyle s, string field, string caption, string format, int width, bool enabled)
        {
            var c = new DataGridCustomTextBoxColumn();
            
            c.DataGrid = this;
            c.Format = format;
            c.FormatInfo = null;
            c.HeaderText = caption;
            c.MappingName = field;
            c.Width = Grid.Width(width);
            // The column is editable only when enabled is true.
            c.ReadOnly = !enabled;
            c.NullText = string.Empty;
            // Registering in the table style makes the column display, and adding to Columns lets
            // SetColWidth reach it by position.
            s.GridColumnStyles.Add(c);           

            Columns.Add(c);

            return c;
        }

        public DataGridCustomTextBoxColumn AddTextCol2(DataGridTableStyle s, string field, string caption, string format, int width, bool enabled, ColumnMetadata columnMetadata)
        {
            var c = new DataGridCustomTextBoxColumn(columnMetadata);

            c.DataGrid = this;
            c.Format = format;
            c.FormatInfo = null;
            c.HeaderText = caption;
            c.MappingName = field;
            c.Width = Grid.Width(width);
            // The enabled argument is not read here; columns from this method are always editable.
            c.ReadOnly = false;
            c.NullText = string.Empty;
            s.GridColumnStyles.Add(c);

            Columns.Add(c);
            return c;
        }
        
        /// <summary>
        /// Only widens columns: if the scaled width does not exceed the current width, the column
        /// is left alone.
        /// </summary>
        public void SetColWidth(DataTable dt) {
            int numCols = dt.Columns.Count;
            int[] widths = new int[numCols];
            dt.Rows.Cast<DataRow>().ForEach(row => {
                for(int i = 0; i < numCols; ++i) {
                    // A DBNull value turns into an empty string, so it counts as length 0.
                    int curWidth = (row[i] == null) ? 0 : row[i].ToString().Length;
                    if(curWidth > widths[i])
                        widths[i] = curWidth;
                }
            });

            int colIndex = 0;
            // Columns are paired with table columns by position, so Columns must not outnumber
            // dt.Columns.
            Columns.ForEach(col => {
                // Each character counts as 12, but a longest value of one character gets 42. For
                // example, a length of 5 gives 60, and a length of 0 gives 0.
                int curWidth = widths[colIndex] == 1 ? 42 : widths[colIndex] * 12;
                if(curWidth > col.Width)
                    col.Width = curWidth;
                ++colIndex;
            });
        }

    }
}
