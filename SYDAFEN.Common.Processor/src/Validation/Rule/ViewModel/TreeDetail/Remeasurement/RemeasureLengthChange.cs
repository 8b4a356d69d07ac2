/*
 * Checks total height change against the same tree's previous-visit record. The limits depend on
 * dead, broken-top and live status, which are tested in that order.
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
    public class RemeasureLengthChange:RemeasureInstanceRule
    {
        public RemeasureLengthChange(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            base.Validate(validation, instance);
            RuleResult ret = null;
            if (FindPreviousTree())
            {
                if (_TreeDetail.TotalHeight != null
                    && RemeasureInstanceRule._PreviousTree.TotalHeight != null)
                {
                    // A positive delta means the tree got taller; for example, 20.0 previously and
                    // 20.5 now gives 0.5.
                    var delta = _TreeDetail.TotalHeight.Value - RemeasureInstanceRule._PreviousTree.TotalHeight.Value;
                    // Checked first, so a tree dead on both visits gets the 0.3 limit even if it
                    // previously had a broken top.
                    if (RemeasureInstanceRule._PreviousTree.IsDead && _TreeDetail.IsDead)
                    {
                        ret = delta > 0.3 ? "Dead Tree grew more than 0.3m." : null;
                    }
                    else if (RemeasureInstanceRule._PreviousTree.IsBrokenTop == "Y")
                    {
                        // Reached only when the tree was not dead on both visits. A previous
                        // broken top of "Y" allows at most 0.3 of growth, whatever the current
                        // state is.
                        ret = delta > 0.3 ? "Broken Top Tree grew more than 0.3m." : null;
                    }
                    else if (RemeasureInstanceRule._PreviousTree.IsLive)
                    {
                        // A previously live tree may grow up to 5. A decrease is flagged only when
                        // the current broken top is "N", so an empty or other value lets a
                        // decrease pass.
                        ret = delta > 5 ? "Tree grew more than 5m." :
                            ((_TreeDetail.IsBrokenTop == "N" && delta < 0) ? 
                            "Current Length less than previous visit." : null);
                    }
                }
            }

                return ret;
        }
    }
}
