/*
 * Names a StumpTally for display as the SiteDisplay base name, followed by ", SP:" and the tally's
 * tree species.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class StumpTallyDisplay : SiteDisplay<StumpTally>
    {
        public StumpTallyDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string Name(ISelfTracking instance)
        {
            // Any other instance type throws on this cast.
            var tally = (StumpTally)instance;

            // For example, a base name "A" and species "B" give "A, SP:B".
            var name = string.Format("{0}, SP:{1}", base.Name(instance), tally.TreeSpecies);
            return name;
        }
    }
}
