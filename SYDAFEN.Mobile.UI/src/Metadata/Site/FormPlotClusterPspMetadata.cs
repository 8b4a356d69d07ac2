namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Site;
    using SYDAFEN.Mobile.UI.Forms.Site;

    /// <summary>The metadata for the FormPlotClusterPsp.</summary>
    [ViewMetadataAttribute(typeof(FormPlotClusterPsp), "Plot Cluster Psp")]
    public class FormPlotClusterPspMetadata : PlotClusterVmViewMetadata
    {
    }
}
