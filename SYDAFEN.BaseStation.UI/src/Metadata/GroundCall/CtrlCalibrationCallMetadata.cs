/*
 * Pairs the CtrlCalibrationCall control with the display name Ground Call Ecology; all members are
 * inherited from CalibrationCallViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;

namespace SYDAFEN.BaseStation.UI.Metadata.GroundCall
{
    [ViewMetadata(typeof(CtrlCalibrationCall), "Ground Call Ecology")]
    public class CtrlCalibrationCallMetadata : CalibrationCallViewMetadata
    {

    }
}
