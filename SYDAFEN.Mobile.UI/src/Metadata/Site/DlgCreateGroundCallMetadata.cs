namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Site;
    using SYDAFEN.Mobile.UI.Dialogs.Site;

    /// <summary>The validation for the Create Ground Call dialog.</summary>
    [ViewMetadataAttribute(typeof(DlgCreateGroundCall), "Create Ground Call")]
    public class DlgCreateGroundCallMetadata : CreateGroundCallViewMetadata
    {
        
    }
}
