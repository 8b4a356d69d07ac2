/*
 * Builds plot cluster labels. The full name gives the site identifier, the base name, the
 * category's lookup description and the grid number. The short name adds a prefix that depends on
 * the site's purpose.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
  public class PlotClusterVmDisplay : Display<PlotClusterVm>
  {
    public PlotClusterVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string FullName(ISelfTracking instance)
    {
      var plotCluster = ((PlotClusterVm)instance);
      // The category enum is turned to its code first and then described through the
      // "PlotCategory" lookup list.
      return string.Format("{0}, {1} Category '{2}' Grid #{3}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance), LookupCache.Description("PlotCategory", plotCluster.Category.ToCode()), plotCluster.Number);
    }

    public override string ShortName(ISelfTracking instance)
    {
      PlotClusterVm plotCluster = ((PlotClusterVm)instance);
      // For VRI sites the prefix is the first character of the category's mapped label, so that
      // label must not be empty or Substring throws. For ground call sites the prefix is the plot
      // number. For any other purpose it is empty.
      string prefix = DataGlobal.SitePurpose.IsVri() ? PlotClusterVmViewMetadata.MapTypeToLabel(plotCluster.Category).Substring(0, 1) :
        DataGlobal.SitePurpose.IsGroundCall() ? plotCluster.PlotNumber.ToString() : string.Empty;

      // An empty or blank prefix gives the base short name alone; otherwise a space joins them,
      // for example "<base> 4" for plot number 4 at a ground call site.
      return prefix.IsNullOrWhiteSpace() ? base.ShortName(instance) :
        base.ShortName(instance) + " " + prefix;
    }
  }
}
