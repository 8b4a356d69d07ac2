using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.GroundCall
{
    /// <summary>
    /// The display objects for the OcularLayer domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.OcularLayer}" />
    public class LayerDisplay : Display<OcularLayer>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public LayerDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }

        /// <summary>
        /// Returns the full display name for an object.
        /// Tells you the complete story of the object.
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string FullName(ISelfTracking instance)
        {
            // The full name nests the calibration call's full name before this layer's name, for
            // example "<call full name>, <layer name>", so the label always carries its parent
            // call.
            var ocularLayer = (OcularLayer)instance;
            // The call is looked up by the layer's stored CalibrationCallId, so the layer must
            // already point at an existing call.
            var calibrationCall = DomainProcessor.CalibrationCall(ocularLayer.CalibrationCallId);
            return string.Format("{0}, {1}", DisplayProvider[typeof(CalibrationCall)].FullName(calibrationCall), Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // Name is the base name followed by the layer code, for example "<base> A2"; a null
            // code leaves a trailing space.
            var ocularLayer = (OcularLayer)instance;
            return string.Format("{0} {1}", base.Name(instance), ocularLayer.Code);
        }
    }
}
