/*
 * Lists the four edits that can be made to an access note: update, delete, insert above or insert
 * below.
 */
namespace SYDAFEN.Common.UI.Dialogs.Domain
{
    public enum AccessNoteEditAction
    {
        Update,
        Delete,
        InsertAbove,
        InsertBelow
    }
}
