/*
 * Declares user32 and gdi32 entry points and builds window-style helpers on them.
 * RemoveWindowStyle and UpdateWindowStyle read the style word, clear and set bits, and write it
 * through TrySetWindowStyle. Only when that write succeeds do they call SetWindowPos, so Windows
 * redraws the frame with the new style.
 */
namespace SYDAFEN.Common.UI.Lib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public static class Win32Api
    {
        #region External Methods

        [DllImport( "User32.dll" )]
        public static extern bool AllKeys( bool bAllKeys );

        /// <summary>
        /// Standard Windows message codes for a button click and a left mouse button press, for use
        /// with SendMessage or PostMessage.
        /// </summary>
        public const uint BM_CLICK = 0x00F5;
        public const uint WM_LBUTTONDOWN = 0x0201;

        [DllImport( "User32.dll" )]
        public static extern int SendMessage( IntPtr hWnd, uint msg, int wParam, int lParam );

        [DllImport( "User32.dll" )]
        public static extern int PostMessage( IntPtr hWnd, uint msg, int wParam, int lParam );

        [DllImport( "User32.dll" )]
        public static extern IntPtr GetDC( IntPtr hWnd );

        [DllImport( "User32.dll" )]
        public static extern int ReleaseDC( IntPtr hWnd, IntPtr hDc );

        [DllImport( "Gdi32.dll" )]
        public static extern IntPtr SelectObject( IntPtr hDc, IntPtr hObject );

        [DllImport( "User32.dll" )]
        public static extern int GetWindowLong( IntPtr hWnd, Gwl nItem );

        [DllImport( "User32.dll" )]
        public static extern int SetWindowLong( IntPtr hWnd, Gwl GetWindowLongParam, int nValue );

        /// <summary>
        /// IntPtr overload of the same export, for pointer-sized values.
        /// </summary>
        [DllImport( "User32.dll" )]
        public static extern IntPtr SetWindowLong( IntPtr hWnd, Gwl GetWindowLongParam, IntPtr nValue );

        [DllImport( "User32.dll" )]
        public static extern IntPtr GetWindow( IntPtr hWnd, uint uCmd );

        [DllImport( "User32.dll" )]
        public static extern int SetWindowPos( IntPtr hWnd, Hwnd pos, int X, int y, int cx, int cy, Swp uFlags );

        #endregion External Methods

        #region Static Methods

        public static int GetWindowStyle( IntPtr hwnd )
        {
            return GetWindowLong( hwnd, Gwl.Style );
        }

        /// <summary>
        /// Win32 call that synthesizes a key press or release.
        /// </summary>
        [DllImport( "User32.dll" )]
        internal static extern void keybd_event( byte bVk, byte bScan, int dwFlags, int dwExtraInfo );

        public static void RemoveWindowStyle( IntPtr hwnd, int removeStyle )
        {
            var style = GetWindowLong( hwnd, Gwl.Style );

            // Clears the given bits, e.g. style 0x0B with removeStyle 0x02 gives 0x09.
            style &= ~removeStyle;
            if ( !TrySetWindowStyle( hwnd, style ) )
                return;

            // NOSIZE, NOMOVE, NOZORDER and NOACTIVATE make Windows ignore the position, size and
            // Hwnd.TOP arguments and leave activation alone; FRAMECHANGED makes the new style take
            // effect on the frame.
            SetWindowPos( hwnd,
                          Hwnd.TOP,
                          0, 0, 0, 0,
                          Swp.NOSIZE | Swp.NOMOVE | Swp.NOZORDER | Swp.NOACTIVATE | Swp.FRAMECHANGED );
        }

        public static void UpdateWindowStyle( IntPtr hwnd, int removeStyle, int addStyle )
        {
            var style = GetWindowStyle( hwnd );
            // Removal runs before addition, so a bit named in both arguments ends up set; e.g.
            // 0x0B, remove 0x02, add 0x04 gives 0x09 and then 0x0D.
            style &= ~removeStyle;
            style |= addStyle;

            if ( !TrySetWindowStyle( hwnd, style ) )
                return;
            SetWindowPos( hwnd,
                          Hwnd.TOP,
                          0, 0, 0, 0,
                          Swp.NOSIZE | Swp.NOMOVE | Swp.NOZORDER | Swp.NOACTIVATE | Swp.FRAMECHANGED );
        }

        /// <summary>
        /// Mono's user32 has no SetWindowLong: there the style stays as WinForms made it, and the
        /// frame is not redrawn; a text box takes ES_UPPERCASE (0x0008) as its CharacterCasing instead.
        /// </summary>
        private static bool TrySetWindowStyle( IntPtr hwnd, int style )
        {
            try
            {
                // An entry point missing from the library surfaces as EntryPointNotFoundException
                // when it is called, which the catch below relies on.
                SetWindowLong( hwnd, Gwl.Style, style );
                return true;
            }
            catch ( EntryPointNotFoundException )
            {
                var textBox = Control.FromHandle( hwnd ) as TextBox;
                if ( textBox != null )
                    textBox.CharacterCasing = ( style & 0x0008 ) != 0 ? CharacterCasing.Upper : CharacterCasing.Normal;
                return false;
            }
        }

        #endregion Static Methods
    }
}
