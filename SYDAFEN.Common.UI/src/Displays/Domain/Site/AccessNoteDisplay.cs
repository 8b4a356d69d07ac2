/*
 * Labels an access note using the current site identifier from DataGlobal and the note's sequence
 * number. FullName is built on Name, so any change to Name shows in both.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class AccessNoteDisplay : Display<AccessNote>
    {
        public AccessNoteDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return $"{DataGlobal.DomainMetadata.SiteIdentifier}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var accessNote = (AccessNote) instance;
            // For a base name X and SequenceNumber 4, this gives 'X #4'.
            return $"{base.Name(instance)} #{accessNote.SequenceNumber}";
        }
    }
}
