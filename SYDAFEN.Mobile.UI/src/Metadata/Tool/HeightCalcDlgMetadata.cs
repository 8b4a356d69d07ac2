namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    #region Using

    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
    using SYDAFEN.Common.UI.Dialogs.Tool;

    #endregion

    /// <summary>
    /// HeightCalc metadata
    /// </summary>
    [ViewMetadata(typeof(HeightCalcDlg), "Height Calc")]
    public class HeightCalcDlgMetadata : HeightCalcViewMetadata
    {
    }
}
