/*
 * Ordered row list that keeps each row's Index and Y offset (the sum of earlier row heights)
 * consistent on insert and removal. Clear disposes rows before emptying. Remove(row) also raises
 * RowsRemoved on the row's grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SYDAFEN.Mobile.Grid.Row;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Mobile.Grid.Row
{
    public class DataGridViewRowCollection : Collection<DataGridViewRow>
    {
        protected override void ClearItems()
        {
            // Rows are disposed from a copied list.
            this.ToList().ForEach(row => row.Dispose());
            base.ClearItems();
        }

        protected override void InsertItem(int index, DataGridViewRow row)
        {
            base.InsertItem(index, row);

            for (var i = index; i < Count; i++)
            {
                var curRow = this[i];
                curRow.Index = i;

                if (i != 0)
                {
                    var prevRow = this[i - 1];
                    // With heights 20 and 30, inserting a height-25 row at 1 gives Y values 0, 20
                    // and 45.
                    curRow.Y = prevRow.Y + prevRow.Height;
                }
                else
                {
                    curRow.Y = 0;
                }
            }
        }

        public new void Remove(DataGridViewRow row)
        {
            base.Remove(row);

            // RemoveItem shifts only later rows, so row.Index still holds the removed row's old
            // position. Being declared new, this is skipped by calls made through a Collection
            // reference.
            row.DataGridView.RaiseRowsRemoved(row.Index, 1); 
        }

       protected override void RemoveItem(int index)
        {
            // The height is read before removal; later rows move up by it and their Index drops by
            // one.
            var height = this[index].Height;
            base.RemoveItem(index);

            for (var i = index; i < Count; i++)
            {
                var row = this[i];

                row.Y -= height;
                row.Index -= 1;
            }
        }
    }
}
