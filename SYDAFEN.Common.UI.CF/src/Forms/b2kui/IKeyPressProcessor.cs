/*
 * Internal key-handling contract with one method per kind of key, each returning a bool.
 */
namespace SYDAFEN.Common.UI.Forms.b2kui
{
    using System.Windows.Forms;

    internal interface IKeyPressProcessor
    {
        bool ProcessBackTabKey();

        bool ProcessDialogKey(Keys keyVal);

        bool ProcessKeyPress(Keys keyVal);

        bool ProcessReturnKey();

        bool ProcessTabKey();
    }
}
