/*
 * Points the inherited SmallTreeTallyValidationView at the mobile FormSmallTreeTally; its one
 * member, the Type override, returns that form's type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Validation.Site
{
    public class FormSmallTreeTallyValidationView : SmallTreeTallyValidationView
    {
        public override Type Type
        {
            get { return typeof(FormSmallTreeTally); }
        }
    }
}
