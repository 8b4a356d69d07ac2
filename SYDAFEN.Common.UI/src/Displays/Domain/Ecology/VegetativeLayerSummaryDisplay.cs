using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the VegetativeLayerSummary domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.VegetativeLayerSummary}" />
    public class VegetativeLayerSummaryDisplay : Display<VegetativeLayerSummary>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}" /> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public VegetativeLayerSummaryDisplay(IClassMetadataProvider classMetadataProvider)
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
            // The full name is the site identifier and the summary name, without the plot chain.
            return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // The group label depends on the parent plot's measurement type. When it
            // is PlotMeasurementType.TAS the label is "Tree & Shrub"; every other value gives "Herb & Moss".
            var layer = (VegetativeLayerSummary)instance;
            // The plot must resolve from PlotMeasurementId, because the next step reads its
            // MeasurementType.
            var plot = DomainProcessor.PlotMeasurement(layer.PlotMeasurementId);
            // The cover layer follows "Cover:", for example "Tree & Shrub Cover:A".
            return string.Format("{0} Cover:{1}", plot.MeasurementType == PlotMeasurementType.TAS ? "Tree & Shrub" : "Herb & Moss", layer.ForestCoverLayer);
        }
    }
}
