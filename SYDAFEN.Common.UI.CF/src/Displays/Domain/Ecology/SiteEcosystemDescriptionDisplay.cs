/*
 * Formats display names for a site ecosystem description. Name adds the BGC zone, subzone, variant
 * and phase to the base name, and FullName puts the current site identifier from DataGlobal in
 * front.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SiteEcoSystemDescriptionDisplay : SiteDisplay<SiteEcosystemDescription>
    {
        public SiteEcoSystemDescriptionDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var siteName = string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return siteName;
        }

        public override string Name(ISelfTracking instance)
        {
            var site = (SiteEcosystemDescription)instance;
            // string.Format writes null fields as empty text, so a missing part leaves nothing
            // after its label's colon.
            var name = string.Format("{0}, Zone:{1}  SubZone:{2} Variant:{3} Phase:{4}", base.Name(instance),
                                     site.BgcZone, site.BgcSubzone, site.BgcVariant, site.BgcPhase);
            return name;
        }
    }
}
