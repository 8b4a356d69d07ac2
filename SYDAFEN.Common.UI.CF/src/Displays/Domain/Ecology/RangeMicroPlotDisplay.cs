/*
 * Builds the display text for a range micro plot. Name appends the plot number to the base name.
 * FullName puts two things in front of it: the current site visit's ecology plot measurement and
 * the transect holding the plot, each named by the display registered for its type.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class RangeMicroPlotDisplay : Display<RangeMicroPlot>
    {
        public RangeMicroPlotDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        /// <summary>
        /// This always resolves against the current site visit. Single throws if the plot's
        /// transect id matches no transect of that visit, or matches more than one.
        /// </summary>
        public override string FullName(ISelfTracking instance)
        {
            var rangeMicroPlot = (RangeMicroPlot) instance;
            var transect =
                Global.Transects(SiteVisitSequence.Current).Single(tran => tran.Id == rangeMicroPlot.TransectId);
            var plotMeasurement = DomainProcessor.PlotMeasurement(PlotMeasurementType.Ecology,
                SiteVisitSequence.Current);
            return
                string.Format(
                    "{0}, {1}, {2}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement), DisplayProvider[typeof(Transect)].Name(transect), Name(instance));
        }

        public override string Name(ISelfTracking instance)
        {
            var rangeMicroPlot = (RangeMicroPlot) instance;
            // For Number 4 this gives the base name followed by " #4".
            return string.Format("{0} #{1}", base.Name(instance), rangeMicroPlot.Number);
        }
    }
}
