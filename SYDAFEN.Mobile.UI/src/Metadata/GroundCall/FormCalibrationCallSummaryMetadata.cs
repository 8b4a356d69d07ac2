/*
 * Links FormCalibrationCallSummary to the ground call summary view metadata through the attribute,
 * and inherits all behaviour from the base class.
 */
namespace SYDAFEN.Mobile.UI.Metadata.GroundCall
{
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
    using SYDAFEN.Mobile.UI.Forms.GroundCall;

    [ViewMetadata(typeof(FormCalibrationCallSummary), "Ground Call Summary")]
    public class FormCalibrationCallSummaryMetadata : CalibrationCallSummaryViewMetadata
    {
        public FormCalibrationCallSummaryMetadata()
        {
        }
    }
}
