/*
 * Registers the reports dialog control under the name "Reports"; everything else comes from
 * ReportsDlgViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Report;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.BaseStation.UI.Metadata.Report
{
    [ViewMetadata(typeof(CtrlReportsDlg), "Reports")]
    public class ReportsDlgMetadata : ReportsDlgViewMetadata
    {
    }
}
