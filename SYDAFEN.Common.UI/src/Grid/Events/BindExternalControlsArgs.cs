using System;

namespace SYDAFEN.Common.UI.Grid.Events
{
  /// <summary>
  /// Arguments relating to an external binding event.
  /// </summary>
  /// <typeparam name="T">The type of item being edited.</typeparam>
  public class BindExternalControlsArgs<T> : EventArgs
  {
    /// <summary>
    /// The item being edited.
    /// </summary>
    public T Item { get; set; }
    
    /// <summary>
    /// The item's associated index.
    /// </summary>
    public int RowIndex { get; set; }
  }
}
