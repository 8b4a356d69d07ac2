/*
 * Builds the labels shown for a range micro plot view model. The short name is the base name with
 * the plot's number. The full name puts three parts in front of that: the full name of the RS plot
 * measurement for the current site visit, and the name of the plot's transect. Both are looked up
 * through the domain processor, the global transect list and the display provider.
 */
using System.Linq;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Ecology
{
  public class RangeMicroPlotVmDisplay : Display<RangeMicroPlotVm>
  {
    public RangeMicroPlotVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string FullName(ISelfTracking instance)
    {
      var rangeMicroPlot = (RangeMicroPlotVm)instance;
      // Single throws if no transect, or more than one, has the plot's TransectId, so the plot
      // must point at exactly one loaded transect.
      var transect = Global.Transects().Single(tran => tran.Id == rangeMicroPlot.TransectId);
      var measurement = DomainProcessor.PlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.RS, SYDAFEN.Common.Domain.Enum.SiteVisitSequence.Current, null, false);
      // The result reads "<measurement full name>, <transect name>, <this Name>", for example "…,
      // …, <base name> #3" for Number 3.
      return string.Format("{0}, {1}, {2}", DisplayProvider[typeof(SYDAFEN.Common.Domain.Data.PlotMeasurement)].FullName(measurement),
        DisplayProvider[typeof(SYDAFEN.Common.Domain.Data.Transect)].Name(transect), Name(instance));
    }

    public override string Name(ISelfTracking instance)
    {
      var rangeMicroPlotVm = (RangeMicroPlotVm)instance;
      return string.Format("{0} #{1}", base.Name(instance), rangeMicroPlotVm.Number);
    }
  }
}
