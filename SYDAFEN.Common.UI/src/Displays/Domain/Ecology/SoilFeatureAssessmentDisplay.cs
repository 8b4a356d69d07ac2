using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SoilFeatureAssessment domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.SoilFeatureAssessment}" />
    public class SoilFeatureAssessmentDisplay : Display<SoilFeatureAssessment>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SoilFeatureAssessmentDisplay(IClassMetadataProvider classMetadataProvider)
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
            // The full name is the plot measurement's full name followed by this assessment's
            // name.
            var sfa = (SoilFeatureAssessment)instance;
            var plotMeasurement = DomainProcessor.PlotMeasurement(sfa.PlotMeasurementId);
            return string.Format("{0}, {1}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement), Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // The location code is shown as its lookup description from the "MeasurementLocation"
            // list rather than as the raw code.
            var soil = (SoilFeatureAssessment)instance;
            return string.Format("{0}, {1}", base.Name(instance), LookupCache.Description("MeasurementLocation", soil.MeasurementLocation));
        }

        /// <summary>
        /// Returns a short display name for an object.
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string ShortName(ISelfTracking instance)
        {
            // The short name is derived from the same text as Name, and then reduced to only "Soil
            // @ Pin" or "Soil @ Stratum".
            var soil = (SoilFeatureAssessment)instance;
            var shortName = string.Format("{0}, {1}", base.Name(instance), LookupCache.Description("MeasurementLocation", soil.MeasurementLocation));
            // The test is a case-sensitive search for "Pin" anywhere in the combined text, the
            // base name included, not only in the location description. Any text without "Pin"
            // yields "Stratum".
            shortName = "Soil @ " + (shortName.Contains("Pin") ? "Pin" : "Stratum");
            return shortName;
        }
    }
}
