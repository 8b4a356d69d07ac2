/*
 * Exposes a settable flag saying whether a control may take focus.
 */
namespace SYDAFEN.Common.UI.Core
{
    public interface IAllowFocus
    {
        bool AllowFocus { get; set; }
    }
}
