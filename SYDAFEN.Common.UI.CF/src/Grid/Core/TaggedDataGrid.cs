/*
 * Keeps a collection of arbitrary tag objects beside the grid rows, matched by position, so the
 * object behind the selected row can be read back through CurrentTag.
 */
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.UI.Grid.Core
{
    public class TaggedDataGrid : DataGridBase
    {
        public TaggedDataGrid()
        {
            // The tag collection starts empty, and callers add one tag per row in row order.
            Tags = new List<object>();
        }

        public object CurrentTag
        {
            get
            {
                // Returns null when no row is selected or when fewer tags exist than the row
                // position needs.
                if (!HasValidTagIndex)
                {
                    return null;
                }

                return Tags.ElementAt(CurrentRowIndex);
            }
        }

        protected bool HasValidTagIndex
        {
            // For example, CurrentRowIndex 2 needs at least 3 tags, and CurrentRowIndex -1 always
            // fails this check.
            get { return CurrentRowIndex >= 0 && (Tags.Count() >= (CurrentRowIndex + 1)); }
        }

        public ICollection<object> Tags { get; set; }

        public void AddTag(object tag)
        {
            Tags.Add(tag);
        }

        public void DeleteTag(object obj)
        {
            Tags.Remove(obj);
        }

        public void DeleteTag(int index)
        {
            // An out-of-range index is ignored. In range, the tag at that position is removed
            // through the object overload.
            if ((index >= 0) && (index < Tags.Count))
            {
                DeleteTag(Tags.ElementAt(index));
            }
        }
    }
}
