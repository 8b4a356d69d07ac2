/*
 * Points the inherited CalibrationCallSummaryValidationView at the mobile
 * FormCalibrationCallSummary; its one member, the Type override, returns that form's type for
 * matching.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.GroundCall;
using SYDAFEN.Mobile.UI.Forms.GroundCall;

namespace SYDAFEN.Mobile.UI.Validation.GroundCall
{
    public class FormCalibrationCallSummaryValidationView : CalibrationCallSummaryValidationView
    {
        public override Type Type
        {
            get { return typeof(FormCalibrationCallSummary); }
        }
    }
}
