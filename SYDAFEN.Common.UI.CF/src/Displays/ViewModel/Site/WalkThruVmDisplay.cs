/*
 * Formats names for a walk-through view model. Name adds the azimuth after a 'Bearing' label, and
 * FullName puts the site identifier from the domain metadata in front.
 */
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
    public class WalkThruVmDisplay : Display<WalkThruVm>
    {
        public WalkThruVmDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider) {}

        public override string FullName(ISelfTracking instance) {
            var fullName = string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));

            return fullName;
        }

        public override string Name(ISelfTracking instance) {
            var walkThruVm = (WalkThruVm)instance;

            // For example, an azimuth of 45 yields '<base name>, Bearing 45'.
            var name = string.Format("{0}, Bearing {1}", base.Name(instance), walkThruVm.Azimuth);

            return name;
        }
    }
}
