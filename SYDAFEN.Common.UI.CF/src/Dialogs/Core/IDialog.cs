/*
 * A dialog with a settable, untyped Value and a ShowDialog that returns the standard DialogResult.
 */
namespace SYDAFEN.Common.UI.Dialogs.Core
{
    using System.Windows.Forms;

    public interface IDialog
    {
        object Value { get; set; }

        DialogResult ShowDialog();
    }
}
