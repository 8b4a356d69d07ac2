using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.UI.Grid.Core
{
  /// <summary>
  /// Extends the wrapped concept of <see cref="DataGridBase"/> to include a collected of tagged
  /// objects that can be associated with the current index of the grid's rows.
  /// </summary>
  /// <remarks><para><img src="Grid/TaggedDataGrid.jpg"/></para></remarks>
  public class TaggedDataGrid : DataGridBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TaggedDataGrid"/> class.
    /// </summary>
    public TaggedDataGrid()
    {
      Tags = new List<object>();
    }

    /// <summary>
    /// Gets the current tag.
    /// </summary>
    /// <value>The current tag.</value>
    public object CurrentTag
    {
      get
      {
        // Returns null when no row is current or there are fewer tags than rows, so tags must be
        // added in row order.
        if (!HasValidTagIndex)
        {
          return null;
        }

        return Tags.ElementAt(CurrentRowIndex);
      }
    }

    /// <summary>
    /// Gets a value indicating whether the tag index is valid.
    /// </summary>
    /// <value><c>true</c> if [valid tag index]; otherwise, <c>false</c>.</value>
    protected bool HasValidTagIndex
    {
      // True when CurrentRowIndex is within Tags; for example, row 2 needs at least 3 tags.
      get { return (CurrentRowIndex >= 0) && !(Tags.Count() < (CurrentRowIndex + 1)); }
    }

    /// <summary>
    /// The tagged collection of objects.
    /// </summary>
    public ICollection<object> Tags { get; set; }

    /// <summary>
    /// Adds the tag.
    /// </summary>
    /// <param name="tag">The tag.</param>
    public void AddTag(object tag)
    {
      Tags.Add(tag);
    }

    /// <summary>
    /// Deletes the tag.
    /// </summary>
    /// <param name="obj">The object.</param>
    public void DeleteTag(object obj)
    {
      // Removes the first equal object, so a duplicate tag can remove an earlier row's entry.
      Tags.Remove(obj);
    }

    /// <summary>
    /// Deletes the tag.
    /// </summary>
    /// <param name="index">The index.</param>
    public void DeleteTag(int index)
    {
      // The index passed in is checked against Tags, so an out-of-range index is ignored.
      if ((index >= 0) && (index < Tags.Count))
      {
        DeleteTag(Tags.ElementAt(index));
      }
    }
  }
}
