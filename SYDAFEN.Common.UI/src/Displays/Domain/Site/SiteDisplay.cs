/*
 * Generic base display whose FullName puts 'Site', the site identifier from DataGlobal and a comma
 * before Name. Derived displays such as StumpTallyDisplay override only Name.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class SiteDisplay<T> : Display<T> where T : ISelfTracking
    {
        public SiteDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return $"Site {DataGlobal.DomainMetadata.SiteIdentifier}, {Name(instance)}";
        }
    }
}
