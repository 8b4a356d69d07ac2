using System;
using System.Runtime.InteropServices;

namespace SYDAFEN.Common.UI.Lib
{
	public static class Win32Api
	{
		[DllImport("coredll.dll")]
		public static extern bool AllKeys(bool bAllKeys);

		// The SendMessage function sends the specified message 
		// to a window or windows.
		[DllImport("coredll.dll")]
		public static extern int SendMessage(
			IntPtr hWnd, // handle of destination window
			uint msg, // message to send
			int wParam, // first message parameter
			int lParam // second message parameter
			);

		[DllImport("coredll.dll")]
		public static extern int PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

		public const uint BM_CLICK = 0xF5;
		public const uint WM_LBUTTONDOWN = 0x0201;

		// The GetDC function retrieves a handle used to obtain device
		// context for a specified window.
		[DllImport("coredll.dll")]
		public static extern IntPtr GetDC(
			IntPtr hWnd      // window handle
			);

		[DllImport("coredll.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

		// Loads an object into a DC. If the object specified by lpObject is a
		// bitmap, this function replaces the bitmap selected into the DC by
		// the application with the specified bitmap.
		[DllImport("coredll.dll")]
		public static extern IntPtr SelectObject(
			IntPtr hDc,
			IntPtr hObject
			);

		[DllImport("coredll.dll")]
		public static extern int GetWindowLong(IntPtr hWnd, Gwl nItem);
		/// <summary>
		/// Reads the window's style bits (GWL_STYLE).
		/// </summary>
		public static int GetWindowStyle(IntPtr hwnd)
		{
			int windowStyle = Win32Api.GetWindowLong(hwnd, Gwl.Style);
			return windowStyle;
		}

		[DllImport("coredll.dll")]
		public static extern int SetWindowLong(IntPtr hWnd, Gwl GetWindowLongParam, int nValue);
		/// <summary>
		/// Overload for values of pointer size.
		/// </summary>
		[DllImport("coredll.dll")]
		public static extern IntPtr SetWindowLong(IntPtr hWnd, Gwl GetWindowLongParam, IntPtr nValue);

		[DllImport("coredll.dll")]
		public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

		[DllImport("coredll.dll")]
		public static extern int SetWindowPos(
			IntPtr hWnd,    // handle to window
			Hwnd pos,        // placement-order handle
			int X,     // horizontal position
			int y,     // vertical position
			int cx,    // width
			int cy,    // height
			Swp uFlags   // window-positioning flags
			);

		[DllImport("coredll.dll")]
		internal static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

		public static void RemoveWindowStyle(IntPtr hwnd, int removeStyle)
		{
			int wndstyle = Win32Api.GetWindowLong(hwnd, Gwl.Style);
			// Clears only the bits in removeStyle and keeps every other style bit. For example,
			// with a style of 0x00C10000 and removeStyle 0x00C00000, the result is 0x00010000.
			wndstyle &= ~removeStyle;

			Win32Api.SetWindowLong(hwnd, Gwl.Style, wndstyle);

			// A style change does not redraw the frame until SetWindowPos is called with
			// FRAMECHANGED. The other flags keep size, position, Z-order and activation as they
			// are.
			Win32Api.SetWindowPos(hwnd, Hwnd.TOP, 0, 0, 0, 0,
				(Swp.NOSIZE | Swp.NOMOVE | Swp.NOZORDER | Swp.NOACTIVATE | Swp.FRAMECHANGED));
		}
		public static void UpdateWindowStyle(IntPtr hwnd, int removeStyle, int addStyle)
		{
			int wndstyle = GetWindowStyle(hwnd);
			// Removal runs before addition, so a bit that appears in both masks ends up set.
			wndstyle &= ~removeStyle;
			wndstyle |= addStyle;

			Win32Api.SetWindowLong(hwnd, Gwl.Style, wndstyle);

			Win32Api.SetWindowPos(hwnd, Hwnd.TOP, 0, 0, 0, 0,
				(Swp.NOSIZE | Swp.NOMOVE | Swp.NOZORDER | Swp.NOACTIVATE | Swp.FRAMECHANGED));
		}
	}
}
