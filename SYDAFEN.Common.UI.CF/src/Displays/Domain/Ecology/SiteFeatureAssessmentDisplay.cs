/*
 * Builds display names for a site feature assessment: the short name comes from the measurement
 * location, and the full name adds the site identifier in front of it.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SiteFeatureAssessmentDisplay : SiteDisplay<SiteFeatureAssessment>
    {
        public SiteFeatureAssessmentDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var full = string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return full;
        }

        public override string Name(ISelfTracking t)
        {
            // Expects a SiteFeatureAssessment. A MeasurementLocation of exactly "D" gives the
            // dominant label, and any other value, null included, gives the pin label.
            return (t as SiteFeatureAssessment).MeasurementLocation == "D" ? "Dominant Site Feature" : "Pin Site Feature";
        }
    }
}
