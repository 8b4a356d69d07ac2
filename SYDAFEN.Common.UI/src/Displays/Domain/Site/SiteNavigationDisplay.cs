/*
 * Labels the site navigation record with a fixed name that ignores the instance. Its full name
 * adds the site identifier from DataGlobal in front, giving the identifier, a comma and 'Site
 * Navigation'.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class SiteNavigationDisplay : Display<SiteNavigation>
    {
        public SiteNavigationDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return $"{DataGlobal.DomainMetadata.SiteIdentifier}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            return "Site Navigation";
        }
    }
}
