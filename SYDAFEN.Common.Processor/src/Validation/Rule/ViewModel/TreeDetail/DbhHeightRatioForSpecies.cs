/*
 * Compares a tree's diameter-to-height ratio with a floor of 0.5 and a per-species maximum from
 * the lookup cache, and returns a message when the ratio falls outside. Trees lacking a species,
 * diameter or total height are not checked. Neither are broken-top trees (IsBrokenTop "Y") or
 * species with no dimension limits.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Events;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class DbhHeightRatioForSpecies : InstanceRule
  {
    private readonly ILookupCache _lookupCache;

    public DbhHeightRatioForSpecies(ILookupCache lookupCache)
    {
      _lookupCache = lookupCache;
    }

    protected object _Instance;

    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      string result = null;
      var tree = instance as TreeDetailVm;
      if (tree.Species != null)
      {
        if (tree.Diameter.HasValue)
        {
          if (tree.TotalHeight != null && tree.IsBrokenTop != "Y")
          {
            var dimensionLimits = _lookupCache.DimensionLimitForSpp(tree.Species);
            if (dimensionLimits != null)
            {
              // Example: diameter 20 over height 50 gives 0.4, which is below the floor. Diameter
              // 30 over height 20 gives 1.5, which fails only if the species maximum is below 1.5.
              var dbhHeightRatio = tree.Diameter.Value / tree.TotalHeight.Value;
              result = dbhHeightRatio < 0.5f
                ? "DBH Height ratio below 0.5."
                : dbhHeightRatio > dimensionLimits.HtDbhRatio
                  ? string.Format("DBH Height ratio is too large for species.  Max is {0:N1}.", dimensionLimits.HtDbhRatio)
                  : null;
            }
          }
        }
      }
      return result;
    }
  }
}
