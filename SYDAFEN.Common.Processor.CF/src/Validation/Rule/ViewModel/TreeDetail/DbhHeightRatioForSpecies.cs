/*
 * Checks a tree's diameter divided by its total height against a floor of 0.5 and against the
 * species' HtDbhRatio from the lookup cache. The check runs only when species, diameter and total
 * height are all set, the broken top flag is not "Y", and the cache returns a limit for the
 * species; otherwise the result is null.
 */
#region
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    //BR130.
    public class DbhHeightRatioForSpecies : InstanceRule
    {
        private readonly ILookupCache _lookupCache;
        protected object _Instance;

        public DbhHeightRatioForSpecies(ILookupCache lookupCache)
        {
            _lookupCache = lookupCache;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            RuleResult message = null;
            var t = instance as TreeDetailVm;
            if (t.Species is not null)
            {
                if (t.Diameter is not null)
                {
                    if (t.TotalHeight is not null && t.IsBrokenTop != "Y")
                    {
                        var limit = _lookupCache.DimensionLimitForSpp(t.Species);
                        if (limit is not null)
                        {
                            // Example: a diameter of 40 over a height of 20 gives 2, which is too
                            // large when the species limit is 1.5; a diameter of 5 over a height
                            // of 20 falls below 0.5.
                            var ratio = t.Diameter.Value / t.TotalHeight.Value;
                            if (ratio < 0.5)
                            {
                                message = "DBH Height ratio below 0.5.";
                            }
                            else if (ratio > limit.HtDbhRatio)
                            {
                                // N1 shows the limit with one decimal place.
                                message = $"DBH Height ratio is too large for species.  Max is {limit.HtDbhRatio:N1}.";
                            }
                        }
                    }
                }
            }
            return message;
        }
    }
}
