/*
 * Feeds the diameter and species of a tree detail to the MaxDiameter base rule, passing true as
 * the base's second constructor argument.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class TreeMaxDiameter : MaxDiameter
  {
    public TreeMaxDiameter(ILookupCache lookupCache)
      : base(lookupCache, true)
    {
    }

    protected override float? Diameter => (_instance as TreeDetailVm).Diameter;
    protected override string Species => (_instance as TreeDetailVm).Species;
  }
}
