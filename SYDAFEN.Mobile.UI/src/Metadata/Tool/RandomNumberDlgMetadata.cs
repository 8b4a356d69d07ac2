namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
    using SYDAFEN.Common.UI.Dialogs.Tool;

    /// <summary>The validation for the Random Number dialog.</summary>
    [ViewMetadataAttribute(typeof(RandomNumberDlg), "Random Number")]
    public class RandomNumberDlgMetadata : RandomNumberViewMetadata
    {
    }
}
