using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.GroundCall
{
    /// <summary>
    /// The display objects for the CalibrationCall domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.CalibrationCall}" />
    public class CalibrationCallDisplay : Display<CalibrationCall>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public CalibrationCallDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // Appends the call identifier after "#", for example "<base> #3", so calls of the same
            // type can be told apart in lists.
            var calibrationCall = (CalibrationCall)instance;
            return string.Format("{0} #{1}", base.Name(instance), calibrationCall.CallIdentifier);
        }
    }
}
