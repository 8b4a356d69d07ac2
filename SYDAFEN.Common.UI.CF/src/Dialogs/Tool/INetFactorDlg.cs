/*
 * A dialog that reports a sound percentage as an integer, in addition to the base Value.
 */
namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    using SYDAFEN.Common.UI.Dialogs.Core;

    public interface INetFactorDlg : IDialog
    {
        int PercentSound { get; }
    }
}
