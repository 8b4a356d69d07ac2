/*
 * Display for the VRI header view model; it adds nothing and takes every name from the site
 * display base.
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
  public class VriHeaderVmDisplay : Domain.Site.SiteDisplay<SYDAFEN.Common.ViewModel.Model.Site.VriHeaderVm>
  {
    public VriHeaderVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }
  }
}
