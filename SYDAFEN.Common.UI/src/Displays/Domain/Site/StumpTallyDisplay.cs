/*
 * Labels a stump tally by adding 'SP:' and its tree species to the base name. It inherits the
 * SiteDisplay full name, which puts 'Site' and the site identifier first.
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class StumpTallyDisplay : SiteDisplay<StumpTally>
    {
        public StumpTallyDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string Name(ISelfTracking instance)
        {
            var stumpTally = (StumpTally)instance;
            return $"{base.Name(instance)}, SP:{stumpTally.TreeSpecies}";
        }
    }
}
