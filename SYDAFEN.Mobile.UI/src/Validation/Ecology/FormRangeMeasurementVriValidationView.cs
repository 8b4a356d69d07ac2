/*
 * Ties the shared range measurement validation view to the mobile FormRangeMeasurementVri form by
 * returning that form's type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    public class FormRangeMeasurementVriValidationView : RangeMeasurementVriValidationView
    {
        #region Properties

        public override Type Type {get { return typeof(Forms.Ecology.FormRangeMeasurementVri); } }

        #endregion
    }
}
