/*
 * Names a site visit by its position in DomainProcessor.SiteVisitIds. The label therefore depends
 * on that list's order, not on any field of the visit itself. FullName adds 'Site' and the site
 * identifier in front of that name.
 */
using System;
using System.IO;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class SiteVisitDisplay : Display<SiteVisit>
    {
        public SiteVisitDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return $"Site {DataGlobal.DomainMetadata.SiteIdentifier}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var siteVisit = (SiteVisit) instance;

            // The position is found by matching the visit's Id against the list of ids.
            var index = DomainProcessor.SiteVisitIds.IndexOf(id => id == siteVisit.Id);

            SiteVisitSequence visitSequence;
            // Only positions 0, 1 and 2 have a name. For example, position 1 maps to Previous and
            // produces 'Previous Site Visit'.
            switch (index)
            {
                case 0:
                    visitSequence = SiteVisitSequence.Current;
                    break;
                case 1:
                    visitSequence = SiteVisitSequence.Previous;
                    break;
                case 2:
                    visitSequence = SiteVisitSequence.Oldest;
                    break;
                // Any other index value throws InvalidDataException, so callers must only pass
                // visits that sit within the first three entries.
                default:
                    throw new InvalidDataException();
            }

            // The enum value is mapped back to the word shown.
            var name = $"{(visitSequence == SiteVisitSequence.Current ? "Current" : visitSequence == SiteVisitSequence.Previous ? "Previous" : "Oldest")} Site Visit";
                
            return name;
        }
    }
}
