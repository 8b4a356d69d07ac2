using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using SYDAFEN.Common.UI.Grid.Columns;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.UI.Grid.Core
{
  /// <summary>
  /// Specialized descendant of the <see cref="DataGrid"/> class that provides the default columns and colors
  /// of all datagrids in the entire application.
  /// </summary>
  public class DataGridBase : DataGrid, System.ComponentModel.ISupportInitialize
  {
    /// <summary>
    /// The initialisation calls do nothing, so designer batch setup has no special effect on this
    /// grid.
    /// </summary>
    public void BeginInit()
    {
      return;
    }

    public void EndInit()
    {
      return;
    }
    /// <summary>
    /// Holds an associated collection of the grid's columns.
    /// </summary>
    public ICollection<DataGridCustomColumnBase> Columns { get; private set; }

    /// <summary>
    /// The associated <see cref="Domain.Entity.ParentBase"/> derivation's id property this grid belongs.
    /// </summary>
    public System.Guid RowParentId { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataGridBase"/> class.
    /// </summary>
    public DataGridBase()
    {
      Columns = new List<DataGridCustomColumnBase>();
    }

    /// <summary>
    /// Under Mono the grid shows a new (*) row for a DataView that allows new rows, which the
    /// handheld's grid never shows; the grid holds only its rows, as on the handheld.
    /// </summary>
    protected override void OnDataSourceChanged(System.EventArgs e)
    {
      if (ControlExtension._IsMono && ListManager != null && ListManager.List is DataView view)
      {
        view.AllowNew = false;
      }
      base.OnDataSourceChanged(e);
    }

    /// <summary>
    /// Adds a row to the appropriate DataGridView. When called at the application level, this will
    /// add the row to the appropriate <see cref="DataGrid"/> and update the currency manager. 
    /// </summary>
    /// <returns>Whether or not the operation succeeded.</returns>
    public virtual bool AddRow()
    {
      // The base grid never adds rows; derived grids override this method and report whether the
      // row was added.
      return false;
    }

    /// <summary>
    /// Adds a text column with a specific alignment.
    /// </summary>
    /// <param name="s">The associated <see cref="DataGridTableStyle"></see>.</param>
    /// <param name="field">The field.</param>
    /// <param name="caption">The caption.</param>
    /// <param name="format">The format.</param>
    /// <param name="width">The width.</param>
    /// <param name="enabled">if set to <c>true</c> [enabled].</param>
    /// <param name="align">The align.</param>
    /// <returns>The added <see cref="DataGridCustomTextBoxColumn"></see>.</returns>
    public DataGridCustomTextBoxColumn AddTextCol(DataGridTableStyle s, string field, string caption, string format, int width, bool enabled, HorizontalAlignment align)
    {
      DataGridCustomTextBoxColumn dgtc = AddTextCol(s, field, caption, format, width, enabled);
      dgtc.Alignment = align;

      return dgtc;
    }

    /// <summary>
    /// Adds a text column to the grid.
    /// </summary>
    /// <param name="s">The associated <see cref="DataGridTableStyle"></see>.</param>
    /// <param name="field">The field.</param>
    /// <param name="caption">The header caption</param>
    /// <param name="format">The field's format.</param>
    /// <param name="width">The width.</param>
    /// <param name="enabled">if set to <c>true</c> [enabled].</param>
    public DataGridCustomTextBoxColumn AddTextCol(DataGridTableStyle s, string field, string caption, string format, int width, bool enabled)
    {
      DataGridCustomTextBoxColumn dgtc = new DataGridCustomTextBoxColumn();

      dgtc.DataGrid = this;
      dgtc.Format = format;
      // Clearing FormatInfo means Format is applied with the current culture.
      dgtc.FormatInfo = null;
      dgtc.HeaderText = caption;
      dgtc.MappingName = field;
      // The given width is passed through Grid.Width, which doubles it; for example 50 becomes
      // 100.
      dgtc.Width = Grid.Width(width);
      dgtc.ReadOnly = !enabled;
      dgtc.NullText = string.Empty;
      s.GridColumnStyles.Add(dgtc);
      // Columns keeps the order in which columns are added, which SetColWidth and SetMetadata rely
      // on to line up with table and metadata columns.
      Columns.Add(dgtc);
      return dgtc;
    }

    /// <summary>
    /// Adds the text col2.
    /// </summary>
    /// <param name="s">The s.</param>
    /// <param name="field">The field.</param>
    /// <param name="caption">The caption.</param>
    /// <param name="format">The format.</param>
    /// <param name="width">The width.</param>
    /// <param name="enabled">if set to <c>true</c> [enabled].</param>
    /// <param name="columnMetadata">The column metadata.</param>
    /// <returns></returns>
    public DataGridCustomTextBoxColumn AddTextCol2(DataGridTableStyle s, string field, string caption, string format, int width, bool enabled, ColumnMetadata columnMetadata)
    {
      DataGridCustomTextBoxColumn dgtc = new DataGridCustomTextBoxColumn(columnMetadata);

      dgtc.DataGrid = this;
      dgtc.Format = format;
      dgtc.FormatInfo = null;
      dgtc.HeaderText = caption;
      dgtc.MappingName = field;
      dgtc.Width = Grid.Width(width);
      // Columns built from metadata are always editable, whatever value is passed for enabled.
      dgtc.ReadOnly = false;
      dgtc.NullText = string.Empty;
      s.GridColumnStyles.Add(dgtc);
      Columns.Add(dgtc);
      return dgtc;
    }

    /// <summary>
    /// Perform the DataTable width to grid width association.
    /// </summary>
    /// <param name="dt">The dt.</param>
    public void SetColWidth(DataTable dt)
    {
      int numCols = dt.Columns.Count;
      int[] widths = new int[numCols];

      dt.Rows.Cast<DataRow>().ForEach(row =>
      {
        for (int col = 0; col < numCols; col++)
        {
          var colAsObj = row[col];
          // DBNull turns into an empty string, so null database values count as length 0.
          int len = colAsObj == null ? 0 : colAsObj.ToString().Length;
          if (len > widths[col])
          {
            widths[col] = len;
          }
        }
      });

      int colIndex = 0;
      // Assumes the grid has no more columns than the table; an extra grid column makes the widths
      // index go out of range.
      Columns.ForEach(col =>
      {
        // Uses 12 per character, with 42 for single-character values; for example, a longest value
        // of 5 characters gives 60. Columns are never made narrower.
        var colWidth = widths[colIndex] == 1 ? 42 : widths[colIndex] * 12;
        if (colWidth > col.Width)
        {
          col.Width = colWidth;
        }
        colIndex++;
      });
    }
  }

  /// <summary>
  /// Provides extra methods to <see cref="DataGridCell"/> objects.
  /// </summary>
  public static class DataGridExtensions
  {
    /// <summary>
    /// Represents a null <see cref="DataGridCell"/>.
    /// </summary>
    public static readonly DataGridCell NullCell = new DataGridCell(-1, -1);
  }
}
