/*
 * Points the inherited VriHeaderValidationView at the mobile FormVriHeader; its one member, the
 * Type override, returns that form's type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Validation.Site
{
    public class FormVriHeaderValidationView : VriHeaderValidationView
    {
        public override Type Type
        {
            get { return typeof(FormVriHeader); }
        }
    }
}
