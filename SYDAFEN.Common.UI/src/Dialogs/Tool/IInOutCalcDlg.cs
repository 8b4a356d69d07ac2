namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    using SYDAFEN.Common.UI.Dialogs.Core;

    /// <summary>
    /// The in/out (borderline tree) calculator the tree-details grids open from the diameter cell
    /// on variable-radius plots; each program binds its own dialog to it.
    /// </summary>
    public interface IInOutCalcDlg : IDialog
    {
    }
}
