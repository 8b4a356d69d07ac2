/*
 * Keeps a list of arbitrary objects alongside the grid's rows so that the row under the cursor can
 * be mapped back to an object by position. Tags are added at the end and removed by value or by
 * index, and CurrentTag yields null whenever no tag sits at CurrentRowIndex.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.UI.Grid.Core;

namespace SYDAFEN.Mobile.UI.Grids.Core
{
    internal class TaggedDataGrid : DataGridBase
    {
        public TaggedDataGrid()
        {
            Tags = new List<object>();
        }

        public object CurrentTag
        {
            get { return HasValidTagIndex ? Tags.ElementAt(CurrentRowIndex) : null; }
        }

        protected bool HasValidTagIndex
        {
            // True only when CurrentRowIndex is non-negative and Tags holds at least
            // CurrentRowIndex + 1 items; for example, row 2 needs three tags.
            get { return CurrentRowIndex >= 0 && !(Tags.Count() < CurrentRowIndex + 1); }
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

        /// <summary>
        /// The bounds check uses the index passed in, so an out-of-range argument is ignored.
        /// </summary>
        public void DeleteTag(int index)
        {
            if (index >= 0 && index < Tags.Count)
            {
                // Removal goes through the value, so if an equal object appears at an earlier
                // position, that earlier entry is the one removed.
                DeleteTag(Tags.ElementAt(index));
            }
        }
    }
}
