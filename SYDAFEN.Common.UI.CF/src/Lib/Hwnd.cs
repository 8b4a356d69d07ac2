/*
 * Special window handle values for z-order or parent targets, matching the Win32 HWND constants.
 */
namespace SYDAFEN.Common.UI.Lib
{
    public enum Hwnd
    {
        TOP = 0,
        BOTTOM = 1,
        TOPMOST = -1,
        NOTOPMOST = -2,
        MESSAGE = -3
    }
}
