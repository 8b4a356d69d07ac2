/*
 * Ties the shared coarse woody debris validation rules to the mobile FormCoarseWoodyDebris by
 * returning that form's type from Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    public class FormCoarseWoodyDebrisValidationView : CoarseWoodyDebrisValidationView
    {
        public override Type Type
        {
            get { return typeof (FormCoarseWoodyDebris); }
        }
    }
}
