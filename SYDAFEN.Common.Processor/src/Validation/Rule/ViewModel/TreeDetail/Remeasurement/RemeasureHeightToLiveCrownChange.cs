/*
 * Warns when a tree's height to live crown is lower than on its previous-visit record, located by
 * the base class. A null on either side, or no previous record, yields null.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    public class RemeasureHeightToLiveCrownChange:RemeasureInstanceRule
    {
        public RemeasureHeightToLiveCrownChange(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // This sets _TreeDetail before FindPreviousTree reads its TreeId.
            base.Validate(validation, instance);
 
            if (FindPreviousTree())
            {
                // Any decrease counts, with no tolerance: 12.0 after 12.1 is flagged.
                if ( _TreeDetail.HeightToLiveCrown != null 
                    && RemeasureInstanceRule._PreviousTree.HeightToLiveCrown != null
                    && _TreeDetail.HeightToLiveCrown < RemeasureInstanceRule._PreviousTree.HeightToLiveCrown )
                {
                    return "Current Ht2LC less than previous visit.";

                }
            }
            return null;
        }
    }
}
