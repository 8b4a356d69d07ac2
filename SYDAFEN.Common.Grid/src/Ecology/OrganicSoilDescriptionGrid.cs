/*
 * Soil description grids for one soil feature assessment. SoilDescriptionGrid gives each added
 * description the next horizon number and the assessment id. OrganicSoilDescriptionGrid marks the
 * description organic first, then leaves the same numbering to its base.
 */
using System;
using System.Linq;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class OrganicSoilDescriptionGrid : SoilDescriptionGrid
    {
        protected override void OnItemAdded(int index, SoilDescription soilDescription)
        {
            soilDescription.IsOrganic = true;
            base.OnItemAdded(index, soilDescription);
        }
    }

    public class SoilDescriptionGrid : SelfTrackingGridView<IdSelfTrackingCollection<SoilDescription>, SoilDescription>
    {
        public Guid SoilFeatureAssessmentId { get; set; }
        protected override void OnItemAdded(int index, SoilDescription soilDescription)
        {
            // A null or empty collection gives horizon 1; otherwise one more than the highest, so
            // horizons 1, 2 and 4 give 5.
            soilDescription.Horizon = Collection == null || !Collection.Any()
                ? 1
                : Collection.Max(sd => sd.Horizon) + 1;
            soilDescription.SoilFeatureAssessmentId = SoilFeatureAssessmentId;
            base.OnItemAdded(index, soilDescription);
        }
    }
}
