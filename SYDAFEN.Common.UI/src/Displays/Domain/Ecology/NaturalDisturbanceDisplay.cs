using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the NaturalDisturbance domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.UI.Displays.Domain.Site.SiteDisplay{SYDAFEN.Common.Domain.Data.NaturalDisturbance}" />
    public class NaturalDisturbanceDisplay : SiteDisplay<NaturalDisturbance>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}" /> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public NaturalDisturbanceDisplay(IClassMetadataProvider classMetadataProvider)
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
            // Disturbances have no parent record in their label; only the site identifier is put
            // in front of the name.
            return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            var natDist = (NaturalDisturbance)instance;
            // The disturbance code is shown as the agent, for example "<base>, Agent:F".
            return base.Name(instance) + string.Format(", Agent:{0}", natDist.Code);
        }
    }
}
