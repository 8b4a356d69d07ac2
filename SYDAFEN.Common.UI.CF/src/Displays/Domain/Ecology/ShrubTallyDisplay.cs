/*
 * Names a shrub tally by adding its Number to the base site display name, so a base name N and
 * Number 2 give "N #2".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Attributes;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class ShrubTallyDisplay : SiteDisplay<ShrubTally>
    {
        public ShrubTallyDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string Name(ISelfTracking instance)
        {
            // The cast throws InvalidCastException if the instance is not a ShrubTally.
            var shrubTally = ((ShrubTally)instance);
            var name = string.Format("{0} #{1}", base.Name(instance), shrubTally.Number);
            return name;
        }
    }
}
