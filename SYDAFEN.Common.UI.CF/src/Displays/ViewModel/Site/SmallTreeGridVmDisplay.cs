/*
 * Names a SmallTreeGridVm for display in the same format StumpTallyDisplay uses: the SiteDisplay
 * base name, then ", SP:" and the tree species.
 */
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
    public class SmallTreeGridVmDisplay : SiteDisplay<SmallTreeGridVm>
    {
        public SmallTreeGridVmDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string Name(ISelfTracking instance)
        {
            // The cast throws InvalidCastException for any other ISelfTracking type.
            var smallTreeGridVm = (SmallTreeGridVm)instance;

            // For example, a base name "A" and species "B" give "A, SP:B".
            var gridName = string.Format("{0}, SP:{1}", base.Name(instance), smallTreeGridVm.TreeSpecies);
            return gridName;
        }
    }
}
