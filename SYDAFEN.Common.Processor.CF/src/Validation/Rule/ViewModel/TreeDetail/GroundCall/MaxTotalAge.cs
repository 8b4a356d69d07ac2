/*
 * Flags a tree whose total age is above the species maximum age from the lookup cache. Trees with
 * no age or no species, and species with no limit, pass with a null result.
 */
#region
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    //BR121.4
    public class MaxTotalAge : InstanceRule
    {
        private readonly ILookupCache _lookupCache;

        public MaxTotalAge(ILookupCache lookupCache)
        {
            _lookupCache = lookupCache;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            RuleResult result = null;
            var treeDetail = (TreeDetailVm)instance;
            if (treeDetail.TotalAge != null && treeDetail.Species != null)
            {
                var limit = _lookupCache.DimensionLimitForSpp(treeDetail.Species);
                if (limit != null)
                {
                    // The comparison is lifted over int?, so a null MaxAge yields false and no
                    // message. An age of 250 against a maximum of 200 is reported.
                    if (treeDetail.TotalAge > (int?)limit.MaxAge)
                    {
                        result = $"Total  Age exceeds max age of {limit.MaxAge} for species {treeDetail.Species}.";
                    }
                }
            }
            return result;
        }
    }
}
