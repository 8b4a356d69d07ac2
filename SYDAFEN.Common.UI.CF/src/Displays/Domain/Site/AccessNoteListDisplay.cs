/*
 * Gives the titles shown for a collection of AccessNote records: a fixed short name, and a full
 * name prefixed with the site identifier.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class AccessNoteListDisplay : Display<IdSelfTrackingCollection<AccessNote>>
    {
        public AccessNoteListDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            // The instance is ignored here. The identifier is read from DataGlobal.DomainMetadata,
            // so the full name follows the global site metadata rather than the collection passed
            // in.
            var name = string.Format("{0} Access Notes", DataGlobal.DomainMetadata.SiteIdentifier);
            return name;
        }

        public override string Name(ISelfTracking instance)
        {
            // The result is constant and does not depend on the instance.
            var name = "Access Notes";
            return name;
        }
    }
}
