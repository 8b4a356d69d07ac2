using System;

namespace SYDAFEN.Common.UI.Grid.Events
{
  /// <summary>
  /// Wraps event arguments containing an associated RowIndex.
  /// </summary>
  public class RowEventArgs : EventArgs
  {
    /// <summary>
    /// The grid row's associated index.
    /// </summary>
    public int RowIndex { get; set; } 

    /// <summary>
    /// Initializes a new instance of the <see cref="RowEventArgs"/> class.
    /// </summary>
    public RowEventArgs()
    {
    }
  }
}
