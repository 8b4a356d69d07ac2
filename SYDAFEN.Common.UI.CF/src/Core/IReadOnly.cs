/*
 * Exposes a settable read-only flag for any control that implements it.
 */
namespace SYDAFEN.Common.UI.Core
{
    public interface IReadOnly
    {
        bool ReadOnly { get; set; }
    }
}
