/*
 * Ties the shared site tree validation rules to the mobile FormSiteTree by returning that form's
 * type from Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.View.TreeDetail;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;

namespace SYDAFEN.Mobile.UI.Validation.TreeDetail
{
    public class FormSiteTreeValidationView: SiteTreeValidationView
    {
        public override Type Type
        {
            get { return typeof(FormSiteTree); }
        }
    }
}
