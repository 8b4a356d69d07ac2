/*
 * Builds tree detail labels from the tree's number and its plot measurement. The measurement is
 * fetched by id and named through the display provider's PlotMeasurement display. The full and
 * short names use different formats.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using TreeDetailVm = SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail
{
  public class TreeDetailVmDisplay : Display<TreeDetailVm>
  {
    public TreeDetailVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string FullName(ISelfTracking instance)
    {
      var treeDetailVm = (TreeDetailVm)instance;
      var plotMeasurement = DomainProcessor.PlotMeasurement(treeDetailVm.PlotMeasurementId);
      // The result reads "<measurement full name>, <base name> #<number>", reusing Name for the
      // tree's own part.
      return string.Format("{0}, {1}", DisplayProvider[typeof(SYDAFEN.Common.Domain.Data.PlotMeasurement)].FullName(plotMeasurement), Name(instance));
    }

    public override string Name(ISelfTracking instance)
    {
      var treeDetailVm = (TreeDetailVm)instance;
      return string.Format("{0} #{1}", base.Name(instance), treeDetailVm.Number);
    }

    public override string ShortName(ISelfTracking instance)
    {
      var treeDetailVm = (TreeDetailVm)instance;
      // The measurement is fetched again here, on each call, instead of being kept between calls.
      var plotMeasurement = DomainProcessor.PlotMeasurement(treeDetailVm.PlotMeasurementId);
      // For Number 12 the result is "<measurement short name> Tr12".
      return string.Format("{0} Tr{1}", DisplayProvider[typeof(SYDAFEN.Common.Domain.Data.PlotMeasurement)].ShortName(plotMeasurement), treeDetailVm.Number);
    }
  }
}
