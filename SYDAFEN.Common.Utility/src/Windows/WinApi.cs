/*
 * Closes a top-level window chosen by its exact title by sending it the close message named
 * WM_CLOSE. FindWindowByCaption binds to the same FindWindow entry point with a null class
 * pointer, so only the title is matched. If no window matches, nothing is sent. SendMessage waits
 * until the target window has processed the message.
 */
using System;
using System.Runtime.InteropServices;

namespace SYDAFEN.Common.Utility.Windows;

public static class WinApi
{
    [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
    private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
    private static extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);

    [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

    private const uint WM_CLOSE = 0x0010;

    public static void CloseWindowByCaption(string caption)
    {
        // Only the one window FindWindow returns is targeted, even when several share the caption.
        var hWnd = FindWindowByCaption(IntPtr.Zero, caption);

        if (hWnd != IntPtr.Zero)
        {
            SendMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
