using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SmallWoodyDebrisMeasurement domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.SmallWoodyDebrisMeasurement}" />
    public class SmallWoodyDebrisMeasurementDisplay : Display<SmallWoodyDebrisMeasurement>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SmallWoodyDebrisMeasurementDisplay(IClassMetadataProvider classMetadataProvider)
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
            // Only FullName is overridden. The measurement's full name is its plot measurement's
            // full name followed by the base name.
            var swdm = (SmallWoodyDebrisMeasurement)instance;
            // The plot measurement is looked up by the stored PlotMeasurementId, which must refer
            // to an existing measurement.
            var plotMeasurement = DomainProcessor.PlotMeasurement(swdm.PlotMeasurementId);
            return string.Format("{0}, {1}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement), Name(instance));
        }
    }
}
