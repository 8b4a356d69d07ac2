/*
 * Pairs the shared ground-call calibration validation views with base-station controls by
 * overriding Type: the call view with CtrlCalibrationCall and the summary view with
 * CtrlCalibrationCallSummary.
 */
using SYDAFEN.Common.UI.Validation.View.GroundCall;
using SYDAFEN.BaseStation.UI.Controls.GroundCall;
using System;

namespace SYDAFEN.BaseStation.UI.Validation.GroundCall
{
    public class CtrlCalibrationCallValidationView : CalibrationCallValidationView
    {
        public override Type Type { get { return typeof(CtrlCalibrationCall); } }
    }

    public class CtrlCalibrationCallSummaryValidationView : CalibrationCallSummaryValidationView
    {
        public override Type Type { get { return typeof(CtrlCalibrationCallSummary); } }
    }
}
