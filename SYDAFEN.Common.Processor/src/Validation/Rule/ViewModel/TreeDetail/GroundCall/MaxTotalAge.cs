/*
 * Flags a tree whose total age is above the maximum age looked up for its species in the lookup
 * cache. Trees without an age or a species pass.
 */
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class MaxTotalAge : InstanceRule
    {
        private readonly SYDAFEN.Common.Domain.LookUp.ILookupCache _lookupCache;

        public MaxTotalAge(SYDAFEN.Common.Domain.LookUp.ILookupCache lookupCache)
        {
            _lookupCache = lookupCache;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            RuleResult result = null;

            var treeDetailVm = (TreeDetailVm)instance;

            if (treeDetailVm.TotalAge.HasValue && treeDetailVm.Species != null)
            {
                var dimensionLimits = _lookupCache.DimensionLimitForSpp(treeDetailVm.Species);
                // A species with no limit entry passes. The comparison is strict, so with MaxAge
                // 300 an age of 300 passes and 301 fails.
                if (dimensionLimits != null && treeDetailVm.TotalAge > dimensionLimits.MaxAge)
                {
                    // The string is converted implicitly to a RuleResult.
                    result = $"Total  Age exceeds max age of {dimensionLimits.MaxAge} for species {treeDetailVm.Species}.";
                }
            }

            return result;
        }
    }
}
