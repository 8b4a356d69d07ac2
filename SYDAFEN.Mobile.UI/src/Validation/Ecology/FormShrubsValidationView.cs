/*
 * Ties the shared shrubs validation rules to the mobile FormShrubs by returning that form's type
 * from Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    public class FormShrubsValidationView : ShrubsValidationView
    {
        public override Type Type
        {
            get { return typeof (FormShrubs); }
        }
    }
}
