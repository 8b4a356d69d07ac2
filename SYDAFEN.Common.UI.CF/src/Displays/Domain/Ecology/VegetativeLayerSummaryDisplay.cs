/*
 * Builds display labels for a vegetative layer summary. Name looks up the summary's plot
 * measurement through the domain processor and labels it "Tree & Shrub" when its type is
 * TreeAndShrub_2 or "Herb & Moss" for any other type, followed by the forest cover layer. FullName
 * puts the site identifier in front.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class VegetativeLayerSummaryDisplay : Display<VegetativeLayerSummary>
    {
        public VegetativeLayerSummaryDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            // The site identifier comes from global domain metadata rather than the instance, so
            // all summaries show the same site.
            string fullName = string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var VegetativeLayerSummary = (VegetativeLayerSummary) instance;
            PlotMeasurement plotMeasurement = DomainProcessor.PlotMeasurement(VegetativeLayerSummary.PlotMeasurementId);
            // Every measurement type other than TreeAndShrub_2 falls into the second label.
            string plotMeasurementCategoryLevel1 = plotMeasurement.MeasurementType == MeasurementType.TreeAndShrub_2
                                                       ? "Tree & Shrub"
                                                       : "Herb & Moss";
            // For example, a herb and moss measurement with layer L gives "Herb & Moss Cover:L".
            string name = string.Format("{0} Cover:{1}", plotMeasurementCategoryLevel1,
                                        VegetativeLayerSummary.ForestCoverLayer);
            return name;
        }
    }
}
