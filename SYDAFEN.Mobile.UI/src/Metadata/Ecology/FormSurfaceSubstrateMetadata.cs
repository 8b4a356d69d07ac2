namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
    using SYDAFEN.Mobile.UI.Forms.Ecology;

    /// <summary>The metadata for the FormSurfaceSubstrate.</summary>
    [ViewMetadataAttribute(typeof(FormSurfaceSubstrates), "Surface Substrate")]
    public class FormSurfaceSubstrateMetadata : SurfaceSubstrateViewMetadata
    {
    }
}
