/*
 * Names a walk-through view model by its azimuth, shown as a bearing, and prefixes the full name
 * with the current site identifier.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
  public class WalkThruVmDisplay : Display<WalkThruVm>
  {
    public WalkThruVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string FullName(ISelfTracking instance)
    {
      return string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
    }

    public override string Name(ISelfTracking instance)
    {
      var walkThru = (WalkThruVm)instance;
      // The result looks like "<base name>, Bearing 90" for an Azimuth of 90.
      return string.Format("{0}, Bearing {1}", base.Name(instance), walkThru.Azimuth);
    }
  }
}
