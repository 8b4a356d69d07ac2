/*
 * Edits the natural disturbances of one succession history; each added item is tied to
 * SuccessionHistoryId and marked as a placeholder.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SuccessionNaturalDisturbanceGrid : SelfTrackingGridView<IdSelfTrackingCollection<NaturalDisturbance>, NaturalDisturbance>
    {
        public Guid SuccessionHistoryId { get; set; }

        protected override void OnItemAdded(int index, NaturalDisturbance item)
        {
            item.SuccessionHistoryId = SuccessionHistoryId;
            // New disturbances start as placeholders.
            item.IsPlaceHolder = true;
            base.OnItemAdded(index, item);
        }
    }
}
