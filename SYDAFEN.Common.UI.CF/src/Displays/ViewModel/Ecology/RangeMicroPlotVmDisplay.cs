/*
 * Builds display names for a range micro plot view model by prefixing its own name with the micro
 * plot measurement and its transect.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.DomainProcessors.Data.Extensions.Core;
using SYDAFEN.Common.Utility.Reactive;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using System.Linq;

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
            // Single requires exactly one transect with the plot's TransectId and throws
            // otherwise.
            var transect = Global.Transects().Single(tran => tran.Id == rangeMicroPlot.TransectId);
            var plotMeasurement = DomainProcessor
                .PlotMeasurement(PlotMeasurementType.Micro);
            // Joins the measurement full name, the transect name and this plot's Name with commas,
            // giving a form like "<measurement>, <transect>, <name> #2".
            string fullName = $"{DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement)}, {DisplayProvider[typeof(Transect)].Name(transect)}, {Name(instance)}";
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var rangeMicroPlot = (RangeMicroPlotVm)instance;
            // Appends the plot number to the base name, so Number 3 gives "<base name> #3".
            var name = $"{base.Name(instance)} #{rangeMicroPlot.Number}";
            return name;
        }
    }
}
