/*
 * Flags a tree whose height to live crown is below the value recorded for the matching tree on the
 * previous visit. The condition short-circuits: FindPreviousTree runs first, and both heights must
 * be set. Previous 8 with current 7.5 is flagged, and equal values pass.
 */
#region
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    //BR124.
    public class RemeasureHeightToLiveCrownChange : RemeasureInstanceRule
    {
        public RemeasureHeightToLiveCrownChange(IGlobal @global, IDataGlobal data) : base(@global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            base.Validate(validation, instance);
            return FindPreviousTree() && _TreeDetail.HeightToLiveCrown is not null && _PreviousTree.HeightToLiveCrown is not null && _TreeDetail.HeightToLiveCrown < _PreviousTree.HeightToLiveCrown
                ? "Current Ht2LC less than previous visit.": null;
        }
    }
}
