/*
 * Supplies display names for Transect entities. Name gives "First Transect" when TransectType is
 * "R" and "Second Transect" for any other value, including null. FullName prefixes the current
 * site identifier, e.g. "Site 12, First Transect".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class TransectDisplay : Display<Transect>
    {
        public TransectDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            string fullName = string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var instEntity = (Transect)instance;
            string name = string.Format("{0} Transect", (instEntity.TransectType == "R" ? "First" : "Second"));
            return name;
        }
    }
}
