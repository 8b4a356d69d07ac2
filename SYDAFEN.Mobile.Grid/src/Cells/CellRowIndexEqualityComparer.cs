/*
 * Treats two grid cells as equal whenever their row indexes match, so hashing or distinct
 * operations keep one cell per row.
 */
using System.Collections.Generic;

namespace SYDAFEN.Mobile.Grid.Cells
{
    public class CellRowIndexEqualityComparer : EqualityComparer<DataGridViewCell>
    {
        public override bool Equals(DataGridViewCell x, DataGridViewCell y)
        {
            return x.RowIndex == y.RowIndex;
        }

        public override int GetHashCode(DataGridViewCell obj)
        {
            return obj.RowIndex.GetHashCode();
        }
    }
}
