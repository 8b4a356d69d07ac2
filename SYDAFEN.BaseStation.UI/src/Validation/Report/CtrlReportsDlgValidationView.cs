/*
 * Points the shared reports-dialog validation view, which comes from the site views namespace, at
 * the CtrlReportsDlg control.
 */
using SYDAFEN.Common.UI.Validation.View.Site;
using SYDAFEN.BaseStation.UI.Report;
using System;

namespace SYDAFEN.BaseStation.UI.Validation.Report
{
    public class CtrlReportsDlgValidationView : ReportsDlgValidationView
    {
        public override Type Type { get { return typeof(CtrlReportsDlg); } }
    }
}
