/*
 * Self-tracking grid of PlotTreeTreatment rows that stamps each newly added treatment with the
 * current SuccessionAdditionId as its SuccessionHistoryId.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SuccessionTreatmentGrid : SelfTrackingGridView<IdSelfTrackingCollection<PlotTreeTreatment>, PlotTreeTreatment>
    {
        public Guid SuccessionAdditionId { get; set; }

        protected override void OnItemAdded(int index, PlotTreeTreatment item)
        {
            // Assigned before base.OnItemAdded, so the item already carries its parent id when the
            // base tracking sees it.
            item.SuccessionHistoryId = SuccessionAdditionId;
            base.OnItemAdded(index, item);
        }
    }
}
