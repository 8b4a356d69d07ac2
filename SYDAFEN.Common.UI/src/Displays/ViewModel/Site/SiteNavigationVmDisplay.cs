/*
 * Labels the site navigation view model. It reads the site purpose and identifier from a
 * data-global service that it resolves itself, shows "Header" as the short name on ground call
 * sites, and prefixes the full name with the site identifier.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
  public class SiteNavigationVmDisplay : Display<SiteNavigationVm>
  {
    /// <summary>
    /// Shared by all instances, since it is static; it stays null until the DataGlobal property is
    /// first read.
    /// </summary>
    private static IDataGlobal _dataGlobal;
    private static IDataGlobal DataGlobal
    {
      // The service is resolved from the Injector on first access and kept for every later call.
      get { return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>()); }
    }

    public SiteNavigationVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string ShortName(ISelfTracking instance)
    {
      // Only ground call sites get the fixed "Header" label; every other purpose keeps the base
      // short name.
      return DataGlobal.SitePurpose.IsGroundCall() ? "Header" : base.ShortName(instance);
    }

    public override string FullName(ISelfTracking instance)
    {
      return string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
    }
  }
}
