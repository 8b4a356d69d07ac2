/*
 * Labels StumpTallyVm rows by appending the tree species to the base SiteDisplay name. FullName is
 * not overridden here.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.General;


namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
    public class StumpTallyVmDisplay : SiteDisplay<StumpTallyVm>
    {
        public StumpTallyVmDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string Name(Utility.Tracking.ISelfTracking instance)
        {
            var info = (StumpTallyVm)instance;

            // For base name B and species P, this gives "B, SP:P".
            var name = string.Format("{0}, SP:{1}", base.Name(instance),info.TreeSpecies);

            return name;
        }

    }
}
