/*
 * Names a stump tally row by adding its tree species to the site display's base name, for example
 * "<base name>, SP:<species>".
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using VMStumpTallyVm = SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
  public class StumpTallyVmDisplay : Domain.Site.SiteDisplay<VMStumpTallyVm>
  {
    public StumpTallyVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string Name(ISelfTracking instance)
    {
      var stumpTally = (VMStumpTallyVm)instance;
      return string.Format("{0}, SP:{1}", base.Name(instance), stumpTally.TreeSpecies);
    }
  }
}
