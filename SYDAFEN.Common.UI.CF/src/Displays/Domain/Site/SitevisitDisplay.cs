/*
 * Names a site visit by its place in DomainProcessor.SiteVisitIds as Current, Previous or Oldest.
 * The full name adds "Site" and the site identifier in front.
 */
using System;
using System.IO;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class SiteVisitDisplay : Display<SiteVisit>
    {
        public SiteVisitDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
        }

        public override string Name(ISelfTracking instance)
        {
            var siteVisit = (SiteVisit) instance;
            // The position of this visit's id in the id list picks its sequence: 0 is Current, 1
            // is Previous, 2 is Oldest.
            var index = DomainProcessor.SiteVisitIds.IndexOf(id => id == siteVisit.Id);
            SiteVisitSequence sequence;
            switch (index)
            {
                case 0:
                    sequence = SiteVisitSequence.Current;
                    break;
                case 1:
                    sequence = SiteVisitSequence.Previous;
                    break;
                case 2:
                    sequence = SiteVisitSequence.Oldest;
                    break;
                // Any other position, such as one past the third visit, ends naming with an
                // InvalidDataException.
                default:
                    throw new InvalidDataException();
            }
            // Index 1, for example, yields "Previous Site Visit".
            return string.Format("{0} Site Visit",
                sequence == SiteVisitSequence.Current
                    ? "Current"
                    : sequence == SiteVisitSequence.Previous ? "Previous" : "Oldest");
        }
    }
}
