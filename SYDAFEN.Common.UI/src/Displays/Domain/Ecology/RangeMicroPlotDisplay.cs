using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the RangeMicroPlot domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.RangeMicroPlot}" />
    public class RangeMicroPlotDisplay : Display<SYDAFEN.Common.Domain.Data.RangeMicroPlot>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public RangeMicroPlotDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }

        /// <summary>
        /// Returns the full display name for an object.
        /// Tells you the complete story of the object.
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string FullName(ISelfTracking instance)
        {
            // The full name has three parts: plot measurement, transect name and micro plot name,
            // for example "<plot full>, First Transect, <base> #4".
            var rangeMicroPlot = (SYDAFEN.Common.Domain.Data.RangeMicroPlot)instance;
            // Single requires exactly one transect with this TransectId; it throws if there is
            // none or more than one.
            var transect = Global.Transects().Single(tran => tran.Id == rangeMicroPlot.TransectId);
            // The plot measurement is chosen by the fixed RangeStationGrass type, not by an id
            // stored on the micro plot.
            var plotMeasurement = DomainProcessor.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence.Current, null, false);
            return string.Format("{0}, {1}, {2}", DisplayProvider[typeof(SYDAFEN.Common.Domain.Data.PlotMeasurement)].FullName(plotMeasurement), DisplayProvider[typeof(SYDAFEN.Common.Domain.Data.Transect)].Name(transect), Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // Micro plots are numbered within their transect, so the name shows the number after
            // "#".
            var rangeMicroPlot = (SYDAFEN.Common.Domain.Data.RangeMicroPlot)instance;
            return string.Format("{0} #{1}", base.Name(instance), rangeMicroPlot.Number);
        }
    }
}
