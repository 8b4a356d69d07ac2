/*
 * Ordered list of grid cells that can also be looked up by owning column name. Each inserted cell
 * is stored as the value Reflector.ShallowClone returns, with its own style taken from the
 * column's default style.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Mobile.Grid.Cells
{
    public class DataGridViewCellCollection : Collection<DataGridViewCell>
    {
        public DataGridViewCellCollection()
        {
        }

        public DataGridViewCellCollection(IList<DataGridViewCell> list)
            : base(list)
        {
        }

        public DataGridViewCell this[string columnName]
        {
            // Single throws if no cell or more than one cell has that column name. The found
            // cell's ColumnIndex is then used as the position in this collection.
            get { return this[this.Single(cell => cell.OwningColumn.Name == columnName).ColumnIndex]; }
        }

        protected override void InsertItem(int index, DataGridViewCell cell)
        {
            // The collection stores the clone rather than the caller's instance, and gives it a
            // separate style object from the column default.
            var shallowClone = Reflector.ShallowClone(cell);
            shallowClone.Style = Reflector.ShallowClone(cell.OwningColumn.DefaultCellStyle);
            base.InsertItem(index, shallowClone);
        }
    }
}
