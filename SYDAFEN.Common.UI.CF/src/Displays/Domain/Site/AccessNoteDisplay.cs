/*
 * Names access notes by their sequence number. The full name is prefixed with the site identifier
 * from DataGlobal's domain metadata.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Attributes;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class AccessNoteDisplay : Display<AccessNote>
    {
        public AccessNoteDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider) { }

        public override string FullName(ISelfTracking instance)
        {
            // The site identifier comes from shared global state, not from the note itself.
            var fullName = string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            // With a base name N and SequenceNumber 3, the result is "N #3".
            var name = string.Format("{0} #{1}", base.Name(instance), ((AccessNote)instance).SequenceNumber);
            return name;
        }
    }
}
