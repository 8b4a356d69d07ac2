using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Diagnostics.CodeAnalysis;

namespace SYDAFEN.Common.UI.Displays.Domain.GroundCall
{
    /// <summary>
    /// Data Dictionary display formatting methods for the <see cref="CalibrationCall" /> class.
    /// </summary>
    public class CalibrationCallDisplay : Display<CalibrationCall>
    {
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "Inherited classes may need this property.")]
        public CalibrationCallDisplay(IClassMetadataProvider classMetadataProvider) :
            base(classMetadataProvider)
        {
        }

        /// <summary>
        /// Builds a short description of this class.
        /// </summary>
        /// <param name="instance">The Domain Object to name.</param>
        /// <returns>Returns the short description of this class.</returns>
        public override string Name(ISelfTracking instance)
        {
            var call = (CalibrationCall)instance;
            // The call identifier is appended as given, with no blank check, for example
            // "Calibration Call #3" where "Calibration Call" comes from the base name.
            var name = string.Format("{0} #{1}", base.Name(instance), call.CallIdentifier);
            return name;
        }
    }
}
