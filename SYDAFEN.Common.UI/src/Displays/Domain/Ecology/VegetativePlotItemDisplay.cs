using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the VegetativePlotItem domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.VegetativePlotItem}" />
    public class VegetativePlotItemDisplay : Display<VegetativePlotItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}" /> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public VegetativePlotItemDisplay(IClassMetadataProvider classMetadataProvider)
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
            // Items are prefixed only by the site identifier, for example "Site 1234, Herb & Moss
            // #3".
            return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // The label group comes from the parent plot's MeasurementType. PlotMeasurementType.TAS
            // gives "Tree & Shrub", and anything else gives "Herb & Moss".
            var vegetativePlotItem = (VegetativePlotItem)instance;
            var plot = DomainProcessor.PlotMeasurement(vegetativePlotItem.PlotMeasurementId);
            // The sequence number tells items apart within a group, for example "Tree & Shrub #5".
            return string.Format("{0} #{1}", plot.MeasurementType == PlotMeasurementType.TAS ? "Tree & Shrub" : "Herb & Moss", vegetativePlotItem.SequenceNumber);
        }
    }
}
