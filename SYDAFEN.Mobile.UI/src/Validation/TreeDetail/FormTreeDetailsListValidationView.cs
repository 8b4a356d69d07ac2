/*
 * Ties the shared tree details list validation view to the mobile FormTreeDetailsList form by
 * returning that form's type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.TreeDetail;

namespace SYDAFEN.Mobile.UI.Validation.TreeDetail
{
    public class FormTreeDetailsListValidationView : TreeDetailsListValidationView
    {
        #region Properties

        public override Type Type { get { return typeof(Forms.TreeDetail.FormTreeDetailsList); } }

        #endregion
    }

}
