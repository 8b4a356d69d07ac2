using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SuccessionOriginsGrid : SelfTrackingGridView<IdSelfTrackingCollection<TreeCoverOrigin>, TreeCoverOrigin>
    {
        public IIdSelfTrackingCollection<TreeCoverOrigin> Origins { get; set; }

        public Guid SuccessionHistoryId { get; set; }

        protected override void OnItemAdded(int index, TreeCoverOrigin item)
        {
            item.SuccessionHistoryId = SuccessionHistoryId;
            base.OnItemAdded(index, item);
        }

        /// <summary>
        /// Renumbering runs only after the base handler, so it sees the rows as the key press left
        /// them.
        /// </summary>
        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            bool isInsertOrDeleteKeyCombination = e.Alt && (e.KeyCode == Keys.I || e.KeyCode == Keys.D);
            base.OnKeyDown(sender, e);
            if (isInsertOrDeleteKeyCombination)
            {
                this.RenumberSequence();
            }
        }

        protected void RenumberSequence()
        {
            int count = 0;
            int value = 0;
            Dictionary<int, int> translate = new Dictionary<int, int>();
            // Maps each distinct first-column value to the index of the first row holding it;
            // later duplicates are ignored.
            foreach (DataGridViewRow r in this.Rows.Cast<DataGridViewRow>())
            {
                // Convert.ToInt32 turns an empty (null) cell into 0 and throws on non-numeric
                // text.
                value = Convert.ToInt32(r.Cells[0].Value);
                if (!translate.ContainsKey(value))
                {
                    translate.Add(value, count);
                }
                count++;
            }
            count = 0;
            // Walking values in ascending order writes 0, 1, 2... into those rows, e.g. values 5,
            // 2, 9 become 1, 0, 2.
            foreach ( KeyValuePair<int,int> v in translate.OrderBy( d => d.Key ))
            {
                // Values are written back as strings; a row holding a duplicate value keeps its
                // old number, since only the first row with each value is mapped.
                this.Rows[v.Value].Cells[0].Value = (count++).ToString();
            }
            this.Invalidate();
        }
    }
}
