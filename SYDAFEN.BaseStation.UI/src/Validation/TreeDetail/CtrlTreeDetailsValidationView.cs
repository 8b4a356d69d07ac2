/*
 * Points the shared tree-detail validation views at base-station controls:
 * TreeDetailsValidationView at CtrlTreeDetails and TreeDetailsListValidationView at
 * CtrlTreeDetailsList, through Type alone.
 */
using SYDAFEN.Common.UI.Validation.View.TreeDetail;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;
using System;

namespace SYDAFEN.BaseStation.UI.Validation.TreeDetail
{
    public class CtrlTreeDetailsValidationView : TreeDetailsValidationView
    {
        public override Type Type { get { return typeof(CtrlTreeDetails); } }
    }

    public class CtrlTreeDetailsListValidationView : TreeDetailsListValidationView
    {
        public override Type Type { get { return typeof(CtrlTreeDetailsList); } }
    }
}
