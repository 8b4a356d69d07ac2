/*
 * Adds two correctable Error rules for walk-through rows, grouped under "Walk Thru List" and "Walk
 * Thru". Unlike the ecology metadata, both apply under SiteVisitFilter.All. Azimuth is checked
 * with AzimuthRange, and the distance from IPC to boundary is checked with a float range.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class WalkThruVmValidationMetadata : IdSelfTrackedValidationMetadata
    {
        public WalkThruVmValidationMetadata() : base(typeof(WalkThruVm))
        {
            var walkThruMetadata = new WalkThruVmMetadata();

            Add(PropertyValidation.Correctable(
               "BR130",
               ErrorType.Error,
               walkThruMetadata.Azimuth,
               SiteVisitFilter.All,
               "Walk Thru List",
               "Walk Thru",
               Injector.Resolve<AzimuthRange>(Injector.IsParameter(walkThruMetadata.Azimuth.Name, "name"))));

            // The minimum is 0.001 rather than 0, so a zero distance fails. For example, 0 is
            // rejected, while 0.001 and 22.56 are both accepted.
            Add(PropertyValidation.Correctable(
               "BR131",
               ErrorType.Error,
               walkThruMetadata.IpcToBoundaryDistance,
               SiteVisitFilter.All,
               "Walk Thru List",
               "Walk Thru",
               Injector.Resolve<FloatRange>(Injector.IsParameter(0.001f, "min"),
               Injector.IsParameter(22.56f, "max"),
               Injector.IsParameter(walkThruMetadata.IpcToBoundaryDistance.Name, "name"))));
        }
    }
}
