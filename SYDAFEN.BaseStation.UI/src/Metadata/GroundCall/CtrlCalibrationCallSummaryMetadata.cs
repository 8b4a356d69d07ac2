/*
 * Pairs the CtrlCalibrationCallSummary control with the display name Ground Call Summary,
 * inheriting every member from CalibrationCallSummaryViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;

namespace SYDAFEN.BaseStation.UI.Metadata.GroundCall
{
    [ViewMetadata(typeof(CtrlCalibrationCallSummary), "Ground Call Summary")]
    public class CtrlCalibrationCallSummaryMetadata : CalibrationCallSummaryViewMetadata
    {
    }
}
