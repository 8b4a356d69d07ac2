/*
 * Labels a plot by its number plus a word that depends on its category. ECO plots show the type of
 * their first measurement when one exists. All other plots show their category name.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class PlotDisplay : Display<Plot>
    {
        public PlotDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return $"{DataGlobal.DomainMetadata.SiteIdentifier}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var plot = (Plot) instance;

            string name;

            // The first measurement is fetched before the category check. The lookup therefore
            // runs for every plot, though only the ECO branch reads the result.
            var msm = DomainProcessor.FirstPlotMeasurement(plot.Id);
            if (plot.Category == PlotCategory.ECO)
            {
                // An ECO plot with no measurement falls back to the category form, the same label
                // a non-ECO plot gets.
                name = msm != null ? $"Plot #{plot.Number} {msm.MeasurementType.Name()}" 
                                    : PlotName(plot);
            }
            else
            {
                name = PlotName(plot);
            }
            return name;
        }

        /// <summary>
        /// Fallback label shared by both branches of Name: the plot number followed by the
        /// category's Name().
        /// </summary>
        private string PlotName(Plot plot)
        {
            return $"Plot #{plot.Number} {plot.Category.Name()}";
        }
    }
}
