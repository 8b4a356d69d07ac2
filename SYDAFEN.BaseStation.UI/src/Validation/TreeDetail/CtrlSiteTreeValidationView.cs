/*
 * Points the shared site-tree validation view at the base-station CtrlSiteTree control by
 * overriding Type.
 */
using SYDAFEN.Common.UI.Validation.View.TreeDetail;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;
using System;

namespace SYDAFEN.BaseStation.UI.Validation.TreeDetail
{
    public class CtrlSiteTreeValidationView : SiteTreeValidationView
    {
        public override Type Type { get { return typeof(CtrlSiteTree); } }
    }
}
