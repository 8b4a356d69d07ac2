/*
 * Tags FormPlotClusterGroundCall with the name "Plot Cluster Ground Call", inheriting everything
 * else from PlotClusterVmViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
	[ViewMetadata(typeof(FormPlotClusterGroundCall), "Plot Cluster Ground Call")]
	public class FormPlotClusterGroundCallMetadata : PlotClusterVmViewMetadata
	{
	}
}
