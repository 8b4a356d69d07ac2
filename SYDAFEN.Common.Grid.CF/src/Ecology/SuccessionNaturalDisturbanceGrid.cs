/*
 * Links each natural disturbance added in the grid to SuccessionHistoryId and flags it as a
 * placeholder.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SuccessionNaturalDisturbanceGrid : SelfTrackingGridView<IdSelfTrackingCollection<NaturalDisturbance>, NaturalDisturbance>
    {
        public Guid SuccessionHistoryId { get; set; }

        protected override void OnItemAdded(int index, NaturalDisturbance item)
        {
            item.SuccessionHistoryId = SuccessionHistoryId;
            // Both fields are set before the base call, so base processing sees them.
            item.IsPlaceHolder = true;
            base.OnItemAdded(index, item);
        }
    }
}
