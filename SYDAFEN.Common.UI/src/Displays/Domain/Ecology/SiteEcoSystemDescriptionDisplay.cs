using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SiteEcosystemDescription domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.UI.Displays.Domain.Site.SiteDisplay{SYDAFEN.Common.Domain.Data.SiteEcosystemDescription}" />
    public class SiteEcoSystemDescriptionDisplay : SiteDisplay<SiteEcosystemDescription>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SiteEcoSystemDescriptionDisplay(IClassMetadataProvider classMetadataProvider)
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
            // The full name is the site identifier followed by the description name, which carries
            // all four zone codes.
            return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            var ecoDesc = (SiteEcosystemDescription)instance;
            // All four codes are always listed, even when empty, for example "<base>, Zone:A
            // SubZone:b Variant:1 Phase:". The two spaces before SubZone are part of the output.
            return base.Name(instance) + string.Format(", Zone:{0}  SubZone:{1} Variant:{2} Phase:{3}", ecoDesc.BgcZone, ecoDesc.BgcSubzone, ecoDesc.BgcVariant, ecoDesc.BgcPhase);
        }
    }
}
