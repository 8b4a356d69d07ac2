/*
 * Labels the whole access note collection with fixed text. Neither method reads the instance, so
 * every collection gets the same label. Only FullName adds anything, by putting the site
 * identifier from DataGlobal first.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class AccessNoteListDisplay : Display<IdSelfTrackingCollection<AccessNote>>
    {
        public AccessNoteListDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return $"{DataGlobal.DomainMetadata.SiteIdentifier} Access Notes";
        }

        public override string Name(ISelfTracking instance)
        {
            return "Access Notes";
        }
    }
}
