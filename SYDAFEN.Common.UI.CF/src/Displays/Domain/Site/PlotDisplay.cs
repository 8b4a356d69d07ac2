/*
 * Builds the display text for Plot records. Name picks a label from the plot's category; for
 * category T it uses the type of the plot's first measurement instead. FullName puts the site
 * identifier from the global domain metadata in front of that label.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class PlotDisplay : Display<Plot>
    {
        public PlotDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {         
        }

        public override string FullName(ISelfTracking instance)
        {
            string name = string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return name;
        }

        public override string Name(ISelfTracking instance)
        { 
            var plot = (Plot) instance;
            string name;
            var plotMeasurement = DomainProcessor.FirstPlotMeasurement(plot.Id);
            if (plot.Category != PlotCategory.T)
            {
                name = PlotName(plot);
            }
            else
            {
                // For category T with a first measurement, the measurement type name replaces the
                // category name, giving "Plot #3 " followed by that type's name for plot 3.
                // Without a measurement, it falls back to the category label.
                name = plotMeasurement != null ? string.Format("Plot #{0} {1}", plot.Number, plotMeasurement.MeasurementType.Name()) : PlotName(plot);
            }
            return name;
        }

        private string PlotName(Plot plot)
        {
            return string.Format("Plot #{0} {1}", plot.Number, plot.Category.Name());
        }
    }
}
