/*
 * Checks height growth since the previous measurement for a tree with estimated height and crown
 * class "I". It uses the current and previous tree records held by the remeasurement base class.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Psp
{
    public class PspRemeasureEstHeightVspPrevHeight : RemeasureInstanceRule
    {
        public PspRemeasureEstHeightVspPrevHeight(IGlobal global, IDataGlobal data)
            : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // Runs before any read of _TreeDetail or _PreviousTree, which are inherited state.
            base.Validate(validation, instance);
            string result = null;
            // FindPreviousTree sits last in the && chain, so it is called only when the other
            // conditions hold, and _PreviousTree is read only after it returns true.
            if (_TreeDetail.HeightSource != null && _TreeDetail.HeightSource == "E" && // height code = 'E'stimated
                _TreeDetail.CrownClass == "I" &&
                (_TreeDetail.TotalHeight != null && FindPreviousTree()))
            {
                float? heightGrowth = _TreeDetail.TotalHeight - _PreviousTree.TotalHeight;
                // Growth of 2.0 (12.0 to 14.0) passes, while 3.0 or -0.5 yields the message. A
                // null previous height makes heightGrowth null, so both comparisons are false.
                if (heightGrowth < 0 || heightGrowth > 2.5f) // plausibility from 2.5m to 0.0m
                {
                    result = "Tree growth out of range (0.0m – 2.5m).";
                }
            }
            return result;
        }
    }
}
