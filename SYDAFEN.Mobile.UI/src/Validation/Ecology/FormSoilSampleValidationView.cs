/*
 * Points the inherited SoilSampleValidationView at the mobile FormSoilSample; its one member, the
 * Type override, returns that form's type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    public class FormSoilSampleValidationView : SoilSampleValidationView
    {
        public override Type Type
        {
            get { return typeof(FormSoilSample); }
        }
    }
}
