using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the VegetativeLayerCoverage domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.VegetativeLayerCoverage}" />
    public class VegetativeLayerCoverageDisplay : Display<VegetativeLayerCoverage>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}" /> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public VegetativeLayerCoverageDisplay(IClassMetadataProvider classMetadataProvider)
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
            // The cover layer already appears in Name, so the full name shows it twice, for
            // example "Site 1234, Herb & Moss #2 Layer B, Cover:B".
            var layer = (VegetativeLayerCoverage)instance;
            return string.Format("Site {0}, {1}, Cover:{2}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance), layer.ForestCoverLayer);
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            var layer = (VegetativeLayerCoverage)instance;
            // The group is found through two lookups, coverage to plot item to plot; both ids must
            // resolve.
            var vegetativePlotItem = DomainProcessor.VegetativePlotItem(layer.VegetativePlotItemId);
            var plot = DomainProcessor.PlotMeasurement(vegetativePlotItem.PlotMeasurementId);
            // A MeasurementType of PlotMeasurementType.TAS gives "Tree & Shrub", and anything else
            // gives "Herb & Moss". This matches the labels used by the plot item and layer summary
            // displays.
            return string.Format("{0} #{1} Layer {2}", plot.MeasurementType == PlotMeasurementType.TAS ? "Tree & Shrub" : "Herb & Moss", vegetativePlotItem.SequenceNumber, layer.ForestCoverLayer);
        }
    }
}
