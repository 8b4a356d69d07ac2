/*
 * Builds display labels for NaturalDisturbance records. Name appends the agent code to the base
 * SiteDisplay name, and FullName puts the current site identifier in front of that.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.General;


namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class NaturalDisturbanceDisplay : SiteDisplay<NaturalDisturbance>
    {
        public NaturalDisturbanceDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            // For site identifier S and Name result N, this gives "Site S, N".
            var name = string.Format("Site {0}, {1}",DataGlobal.DomainMetadata.SiteIdentifier,Name(instance));

            return name;
        }

        public override string Name(ISelfTracking instance)
        {
            // The cast throws InvalidCastException if the instance is not a NaturalDisturbance.
            var info = (NaturalDisturbance)instance;

            // For base name B and code C, this gives "B, Agent:C".
            var name = string.Format("{0}, Agent:{1}", base.Name(instance),info.Code);

            return name;
        }
    }
}
