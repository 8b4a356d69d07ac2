/*
 * Keeps soil horizons tied to their sample: when a horizon is added, it gets the SoilSampleId
 * value current at that moment before the base grid records it. Changing SoilSampleId later leaves
 * horizons already added unchanged.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SoilHorizonGrid : SelfTrackingGridView<IdSelfTrackingCollection<SoilHorizon>, SoilHorizon>
    {
        #region Properties

        public Guid SoilSampleId { get; set; }

        #endregion Properties

        #region Methods

        protected override void OnItemAdded(int index, SoilHorizon soilHorizon)
        {
            soilHorizon.SoilSampleId = SoilSampleId;
            base.OnItemAdded(index, soilHorizon);
        }

        #endregion Methods
    }
}
