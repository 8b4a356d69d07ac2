/*
 * Gives each soil horizon added in the grid the SoilSampleId of the sample it belongs to.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class SoilHorizonGrid : SelfTrackingGridView<IdSelfTrackingCollection<SoilHorizon>, SoilHorizon>
    {
        public Guid SoilSampleId { get; set; }

        protected override void OnItemAdded(int index, SoilHorizon soilHorizon)
        {
            // The Id is set before the base call, so base processing already sees the owning
            // sample.
            soilHorizon.SoilSampleId = SoilSampleId;
            base.OnItemAdded(index, soilHorizon);
        }
    }
}
