namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
    using SYDAFEN.Mobile.UI.Dialogs.Tool;

    /// <summary>The validation for the Set Grid Number dialog.</summary>
    [ViewMetadataAttribute(typeof(DlgSetGridNumber), "Set Grid Number")]
    public class DlgSetGridNumberMetadata : SetGridNumberVmViewMetadata
    {
    }
}
