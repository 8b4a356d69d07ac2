using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SiteFeatureAssessment domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.UI.Displays.Domain.Site.SiteDisplay{SYDAFEN.Common.Domain.Data.SiteFeatureAssessment}" />
    public class SiteFeatureAssessmentDisplay : SiteDisplay<SiteFeatureAssessment>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SiteFeatureAssessmentDisplay(IClassMetadataProvider classMetadataProvider)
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
            // Site-level records are prefixed with the site identifier, for example "Site 1234,
            // Pin Site Feature".
            return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="t">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking t)
        {
            // Only a MeasurementLocation of exactly "D" gives "Dominant Site Feature"; any other
            // value, including null, gives "Pin Site Feature". A null or wrong-typed instance
            // throws, because the "as" cast yields null.
            return (t as SiteFeatureAssessment).MeasurementLocation == "D" ? "Dominant Site Feature" : "Pin Site Feature";
        }
    }
}
