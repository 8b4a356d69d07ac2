/*
 * Display for the ground call header navigation view model; it adds nothing and takes every name
 * from the site display base.
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
  public class GcHeaderVmDisplay : Domain.Site.SiteDisplay<SYDAFEN.Common.ViewModel.Model.Site.GcHeaderNavVm>
  {
    public GcHeaderVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }
  }
}
