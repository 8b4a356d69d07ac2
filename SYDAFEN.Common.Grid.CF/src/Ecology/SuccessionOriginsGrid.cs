using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using DataGridViewRow = SYDAFEN.Mobile.Grid.Row.DataGridViewRow;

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

        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The key is tested before the base handler runs, and renumbering comes only after it,
            // so the rows it walks already reflect the keystroke.
            var ctlEnterOrIns = e.Alt && (e.KeyCode == Keys.I || e.KeyCode == Keys.D);
            base.OnKeyDown(sender, e);
            if (ctlEnterOrIns)
            {
                RenumberSequence();
            }

        }

        /// <summary>
        /// Maps each distinct old first-column value to the first row holding it, then writes 0, 1,
        /// 2… to those rows in ascending old-value order. Rows 5, 2, 2 give the map {5→0, 2→1}, so
        /// row 1 becomes "0", row 0 becomes "1", and row 2, a duplicate, keeps "2". A null cell
        /// counts as 0, and a non-numeric one makes Convert.ToInt32 throw.
        /// </summary>
        protected void RenumberSequence()
        {
            int newOrdered = 0, oldOrdered = 0;
            Dictionary<int, int> map = new Dictionary<int, int>();
            foreach (DataGridViewRow rowRow in Rows)
            {
                oldOrdered = Convert.ToInt32(rowRow.Cells[0].Value);
                if (!map.ContainsKey(oldOrdered))
                {
                    map.Add(oldOrdered, newOrdered);
                }
                newOrdered++;
            }

            newOrdered = 0;
            foreach (var keyValuePair in map.OrderBy(d => d.Key))
            {
                Rows[keyValuePair.Value].Cells[0].Value = (newOrdered++).ToString();
            }
            Invalidate();

        }
    }
}
