/*
 * Registers two warning rules on walk-thru rows, one on azimuth and one on the distance from the
 * IPC to the boundary, both for every visit type. Each reports against the "Walk Thru" control on
 * the "Walk Thru List" screen.
 */
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    /// <summary>
    /// Based on IdSelfTrackedValidationMetadata, unlike the other row metadata in this folder.
    /// </summary>
    public class WalkThruVmValidationMetadata : IdSelfTrackedValidationMetadata
    {
        public WalkThruVmValidationMetadata()
            : base(typeof(WalkThruVm))
        {
            // Built with new rather than resolved from the injector; each field's Name is passed
            // to its range rule as the "name" parameter.
            WalkThruVmMetadata walkThruVmMetadata = new WalkThruVmMetadata();
            // Unlike the header rules, these calls pass no site visit id property name, and no min
            // or max is given here for azimuth, only the field name.
            Add(PropertyValidation.Correctable(
                "BR130",
                ErrorType.Warning,
                walkThruVmMetadata.Azimuth,
                SiteVisitFilter.All,
                "Walk Thru List",
                "Walk Thru",
                Injector.Resolve<AzimuthRange>(
                    Injector.IsParameter(walkThruVmMetadata.Azimuth.Name, "name"))
            ));
            // Distance must be between 0.001 and 22.56, so a zero distance fails; anything over
            // 22.56 is rejected.
            Add(PropertyValidation.Correctable(
                "BR131",
                ErrorType.Warning,
                walkThruVmMetadata.IpcToBoundaryDistance,
                SiteVisitFilter.All,
                "Walk Thru List",
                "Walk Thru",
                Injector.Resolve<FloatRange>(
                    Injector.IsParameter(0.001F, "min"),
                    Injector.IsParameter(22.56F, "max"),
                    Injector.IsParameter(walkThruVmMetadata.IpcToBoundaryDistance.Name, "name"))
            ));
        }
    }
}
