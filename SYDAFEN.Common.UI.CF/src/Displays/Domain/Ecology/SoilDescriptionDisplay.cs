/*
 * Names a soil description by its base name and horizon description. The full name puts the full
 * name of its soil feature assessment in front, found by id and named through the display
 * registered for that type.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SoilDescriptionDisplay : Display<SoilDescription>
    {
        public SoilDescriptionDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var soilDescription = (SoilDescription)instance;
            var soilFeatureAssessment = DomainProcessor.SoilFeatureAssessment(soilDescription.SoilFeatureAssessmentId);
            // The result reads as the assessment's full name, then this description's base name,
            // then its horizon description, all separated by commas.
            return string.Format("{0}, {1}", DisplayProvider[typeof(SoilFeatureAssessment)].FullName(soilFeatureAssessment), Name(instance));
        }

        public override string Name(ISelfTracking instance)
        {
            var soilDescription = (SoilDescription)instance;
            return
                string.Format(
                    "{0}, {1}", base.Name(instance), soilDescription.HorizonDescription);
        }
    }
}
