/*
 * Warns when a tree's tagging sector number differs from the one on its previous-visit record,
 * found by the base class. Without a previous record the rule yields null.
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
    public class RemeasureSectorChange : RemeasureInstanceRule
    {
        public RemeasureSectorChange(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // This must run first, because it sets _TreeDetail for FindPreviousTree.
            base.Validate(validation, instance);
            RuleResult ret = null;
            if (FindPreviousTree())
            {
                // Only a null previous sector skips the check; a previous value paired with a null
                // current value counts as a change.
                if (RemeasureInstanceRule._PreviousTree.TaggingSectorNumber != null &&
                    _TreeDetail.TaggingSectorNumber != RemeasureInstanceRule._PreviousTree.TaggingSectorNumber)
                {
                    ret = $"Tagging Sector has changed.  Verify that the change is valid.";
                }
            }
            return ret;
        }
    }


}
