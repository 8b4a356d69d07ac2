/*
 * Lets a view handle the Escape key and return a bool to its caller.
 */
namespace SYDAFEN.Common.UI.View.Core
{
    public interface IHandleEscapeKey
    {
        bool HandleEscapeKey();
    }
}
