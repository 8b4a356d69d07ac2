/*
 * Requires a prorated length when the age measure code is ROT or CRC. This applies to site trees,
 * or to any tree when the data global's site purpose is a ground call.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class ProrateLengthVsMeasureCodeCrcRot : InstanceRule
    {
        private readonly IDataGlobal _dataGlobal;

        public ProrateLengthVsMeasureCodeCrcRot(IDataGlobal dg)
        {
            _dataGlobal = dg;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree = (TreeDetailVm)instance;
            RuleResult ret = null;
            // Because of the ||, a ground-call site checks any tree passed in, whether or not it
            // is a site tree.
            if (_dataGlobal.SitePurpose.IsGroundCall() || tree.IsSiteTree)
            {
                if (tree.ProratedLength == null && (tree.AgeMeasure == "ROT" || tree.AgeMeasure == "CRC"))
                {
                    // The matched code is interpolated, giving for example "Prorate Length missing
                    // for ROT Measure Code."
                    ret = $"Prorate Length missing for {tree.AgeMeasure} Measure Code.";
                }
            }
            return ret;

        }

    }
}
