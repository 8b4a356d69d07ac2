namespace SYDAFEN.Mobile.UI.Validation.GroundCall
{
    using System;
    using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
    using SYDAFEN.Common.UI.Validation.View.GroundCall;
    using SYDAFEN.Mobile.UI.Forms.GroundCall;

    /// <summary>The validation view when notifying the GroundCall changes to the UI.</summary>
    public class FormCalibrationCallValidationView : CalibrationCallValidationView
    {
        #region Public Properties

        /// <summary>Gets the type of form being validated.</summary>
        public override Type Type => typeof(FormCalibrationCall);
        #endregion
    }
}
