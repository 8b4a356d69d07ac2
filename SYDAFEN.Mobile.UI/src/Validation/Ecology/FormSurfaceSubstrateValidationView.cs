/*
 * Ties the shared surface substrate validation view to the mobile FormSurfaceSubstrates form by
 * returning that form's type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Ecology;

namespace SYDAFEN.Mobile.UI.Validation.Ecology
{
    public class FormSurfaceSubstrateValidationView : SurfaceSubstrateValidationView
    {
        #region Properties

        public override Type Type { get { return typeof(Forms.Ecology.FormSurfaceSubstrates); } }

        #endregion
    }
}
