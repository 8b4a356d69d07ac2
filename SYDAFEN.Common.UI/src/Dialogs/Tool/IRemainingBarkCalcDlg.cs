namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    using SYDAFEN.Common.UI.Dialogs.Core;

    /// <summary>
    /// The remaining-bark-percent calculator the tree-details grids open from the remaining bark
    /// cell once a diameter is entered.
    /// </summary>
    public interface IRemainingBarkCalcDlg : IDialog
    {
    }
}
