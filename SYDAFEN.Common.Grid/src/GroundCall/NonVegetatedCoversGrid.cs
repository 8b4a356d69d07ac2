/*
 * Ties non-vegetated covers to a calibration call: each cover added here gets the
 * CalibrationCallId current at that moment, then the base grid records it. Covers added before the
 * id is set keep the earlier value.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Grid.GroundCall
{
    public class NonVegetatedCoversGrid : SelfTrackingGridView<IdSelfTrackingCollection<NonVegetatedCover>, NonVegetatedCover>
    {
        #region Properties

        public Guid CalibrationCallId { get; set; }

        #endregion Properties

        #region Methods

        protected override void OnItemAdded(int index, NonVegetatedCover nonVegetatedCover)
        {
            nonVegetatedCover.CalibrationCallId = CalibrationCallId;
            base.OnItemAdded(index, nonVegetatedCover);
        }

        #endregion Methods
    }
}
