using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Utility.DependencyInjection;


namespace SYDAFEN.Common.UI.Grid.Core
{
  /// <summary>
  /// Extends the methods and properties of the <see cref="TaggedDataGrid"/> to provide a means for
  /// handling metadata type extensions, messages and messaging strategies.
  /// </summary>
  public class MetadataTaggedDataGrid : TaggedDataGrid
  {
    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.Control.GotFocus"/> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
    }

    public virtual void SetMetadata(GridMetadata metadata)
    {
      var index = 0;
      // Relies on Columns still being the List created by DataGridBase; otherwise the cast gives
      // null.
      var columnsAsList = (Columns as System.Collections.Generic.List<SYDAFEN.Common.UI.Grid.Columns.DataGridCustomColumnBase>);
      foreach (var col in metadata.Columns)
      {
        // The index only moves forward for metadata columns that have a width, so when a width is
        // missing the later widths are applied to earlier grid columns.
        if (col.Width.HasValue)
        {
          columnsAsList[index++].Width = col.Width.Value;
        }
      }
    }
  }
}
