/*
 * Binds the FormPlotCluster form to the "Plot Cluster Cmi" caption, reusing the shared plot
 * cluster view metadata unchanged.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(FormPlotCluster), "Plot Cluster Cmi")]
    public class FormPlotClusterMetadata : PlotClusterVmViewMetadata { }
}
