/*
 * Names a small tree grid row by adding its tree species to the site display's base name, for
 * example "<base name>, SP:<species>".
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using VMSmallTreeGridVm = SYDAFEN.Common.Domain.ViewModel.Site.SmallTreeGridVm;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
  public class SmallTreeGridVmDisplay : Domain.Site.SiteDisplay<VMSmallTreeGridVm>
  {
    public SmallTreeGridVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string Name(ISelfTracking instance)
    {
      var smallTreeGridVm = (VMSmallTreeGridVm)instance;
      return string.Format("{0}, SP:{1}", base.Name(instance), smallTreeGridVm.TreeSpecies);
    }
  }
}
