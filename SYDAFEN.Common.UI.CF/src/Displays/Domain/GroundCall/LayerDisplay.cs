/*
 * Formats names for an ocular layer. Name appends the layer code to the base name, and FullName
 * fetches the layer's calibration call through the domain processor and prefixes that call's full
 * name, separated by a comma.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.GroundCall
{
    public class LayerDisplay : Display<OcularLayer>
    {
        public LayerDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider) {}

        public override string FullName(ISelfTracking instance) {
            var layer = (OcularLayer) instance;

            // The layer is placed under its calibration call, so the call must be resolvable from
            // CalibrationCallId.
            var calibrationCall = DomainProcessor.CalibrationCall(layer.CalibrationCallId);
            var fullName = string.Format("{0}, {1}", DisplayProvider[typeof (CalibrationCall)].FullName(calibrationCall), Name(instance));

            return fullName;
        }

        public override string Name(ISelfTracking instance) {
            var layer = (OcularLayer) instance;

            var name = string.Format("{0} {1}", base.Name(instance), layer.Code);

            return name;
        }
    }
}
