using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the RangeMeasurement domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.RangeMeasurement}" />
    public class RangeMeasurementDisplay : Display<SYDAFEN.Common.Domain.Data.RangeMeasurement>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public RangeMeasurementDisplay(IClassMetadataProvider classMetadataProvider)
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
            // Only FullName is overridden here, so Name and ShortName come from the base display.
            var rangeMeasurement = (SYDAFEN.Common.Domain.Data.RangeMeasurement)instance;
            // The parent plot measurement is resolved from the stored PlotMeasurementId, and its
            // full name is placed in front of this record's name.
            var plotMeasurement = Global.PlotMeasurement(rangeMeasurement.PlotMeasurementId);
            return string.Format("{0}, {1}", DisplayProvider[typeof(SYDAFEN.Common.Domain.Data.PlotMeasurement)].FullName(plotMeasurement), Name(instance));
        }
    }
}
