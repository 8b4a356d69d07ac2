using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    /// <summary>
    /// Specifies metadata for the PlotCluster
    /// </summary>
    [ViewMetadata(typeof(FormPlotClusterVri), "Plot Cluster Vri")]
    public class FormPlotClusterVriMetadata : PlotClusterVmViewMetadata
    {
    }
}
