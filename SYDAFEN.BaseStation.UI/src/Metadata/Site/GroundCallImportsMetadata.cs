/*
 * Pairs several site dialogs and controls with display names through ViewMetadata; every class
 * here is empty and inherits its settings from its base.
 */
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(ImportGroundCallDlg), "Import Ground Call")]
    public class ImportGroundCallDlgMetadata : ImportGroundCallViewMetadata
    {
    }

    /// <summary>
    /// This and the next three classes share PlotClusterVmViewMetadata and differ only in the
    /// control type and the name they register.
    /// </summary>
    [ViewMetadata(typeof(SYDAFEN.BaseStation.UI.Controls.Site.CtrlPlotCluster), "Plot Cluster Cmi")]
    public class CtrlPlotClusterCmiMetadata : PlotClusterVmViewMetadata
    {
    }

    /// <summary>
    /// The Controls.Site types are written out in full because that namespace is not imported in
    /// this file.
    /// </summary>
    [ViewMetadata(typeof(SYDAFEN.BaseStation.UI.Controls.Site.CtrlPlotClusterGroundCall), "Plot Cluster Ground Call")]
    public class CtrlPlotClusterGroundCallMetadata : PlotClusterVmViewMetadata
    {
    }

    [ViewMetadata(typeof(SYDAFEN.BaseStation.UI.Controls.Site.CtrlPlotClusterVri), "Plot Cluster Vri")]
    public class CtrlPlotClusterVriMetadata : PlotClusterVmViewMetadata
    {
    }

    [ViewMetadata(typeof(SYDAFEN.BaseStation.UI.Controls.Site.CtrlPlotClusterPsp), "Plot Cluster Psp")]
    public class CtrlPlotClusterPspMetadata : PlotClusterVmViewMetadata
    {
    }
    

    /// <summary>
    /// The create dialog needs no namespace prefix because Dialogs.Site is imported above.
    /// </summary>
    [ViewMetadata(typeof(CreateGroundCallDlg), "Create Ground Call")]
    public class CreateGroundCallDlgMetadata : CreateGroundCallViewMetadata
    {
    }

    [ViewMetadata(typeof(SYDAFEN.BaseStation.UI.Controls.Site.CtrlGcHeaderNav), "Gc Header Nav")]
    public class CtrlGcHeaderNavMetadata : GcHeaderNavVmViewMetadata
    {
    }
}
