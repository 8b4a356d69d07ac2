using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SoilDescription domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.SoilDescription}" />
    public class SoilDescriptionDisplay : Display<SoilDescription>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SoilDescriptionDisplay(IClassMetadataProvider classMetadataProvider)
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
            // A soil description hangs off a soil feature assessment, so its full name starts with
            // the assessment's full name, which in turn starts with the plot measurement.
            var desc = (SoilDescription)instance;
            var assessment = DomainProcessor.SoilFeatureAssessment(desc.SoilFeatureAssessmentId);
            return string.Format("{0}, {1}", DisplayProvider[typeof(SoilFeatureAssessment)].FullName(assessment), Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // The horizon description text follows the base name, for example "<base>, Ah".
            var desc = (SoilDescription)instance;
            return string.Format("{0}, {1}", base.Name(instance), desc.HorizonDescription);
        }
    }
}
