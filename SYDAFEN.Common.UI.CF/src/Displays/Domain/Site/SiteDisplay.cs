/*
 * Generic display base for site-level types that puts the current site identifier from
 * DataGlobal.DomainMetadata in front of each full name.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    // T is the type that is being displayed
    public class SiteDisplay<T> : Display<T> where T : ISelfTracking
    {
        public SiteDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance) 
        {
            // Name is called virtually, so a subclass override supplies the second part. For
            // example, identifier 12 and name "X" give "Site 12, X".
            string name = string.Format("Site {0}, {1}", 
                DataGlobal.DomainMetadata.SiteIdentifier, 
                Name(instance));

            return name;

        }


    }
}
