/*
 * Builds display labels for VegetativeLayerCoverage records. Name goes through DomainProcessor
 * from the plot item id to its plot item, and from that to the plot measurement. The measurement
 * type then picks the label prefix. FullName adds the site identifier and repeats the cover layer.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.General;


namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class VegetativeLayerCoverageDisplay : Display<VegetativeLayerCoverage>
    {
        public VegetativeLayerCoverageDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var info = (VegetativeLayerCoverage)instance;

            // The layer appears twice, for example "Site S, Tree & Shrub #2 Layer L, Cover:L".
            var name = string.Format("Site {0}, {1}, Cover:{2}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance),info.ForestCoverLayer);

            return name;
        }

        public override string Name(ISelfTracking instance)
        {
            var info = (VegetativeLayerCoverage)instance;

            // Both lookups must succeed, because vpi and plot are dereferenced without a null
            // check.
            var vpi = DomainProcessor.VegetativePlotItem(info.VegetativePlotItemId);
            var plot = DomainProcessor.PlotMeasurement(vpi.PlotMeasurementId);

            // Only Tree_Shrub_Cover50x100FT yields "Tree & Shrub"; every other measurement type is
            // labeled "Herb & Moss". For example, sequence 2 with layer L gives "Tree & Shrub #2
            // Layer L".
            var name = string.Format("{0} #{1} Layer {2}", plot.MeasurementType == SYDAFEN.Common.Domain.Core.MeasurementTypeEnum.Tree_Shrub_Cover50x100FT ? "Tree & Shrub" : "Herb & Moss", vpi.SequenceNumber, info.ForestCoverLayer);

            return name;
        }

    }
}
