/*
 * Declares three gdi32 entry points as static P/Invoke methods: BitBlt copies a rectangle of
 * pixels between device contexts, SelectObject puts a GDI object into a device context, and
 * DeleteObject frees one.
 */
using System;
using System.Runtime.InteropServices;

namespace SYDAFEN.Common.UI.Drawing
{
  /// <summary>
  /// The gdi32 calls that GraphicsExtensions copies bitmaps with.
  /// </summary>
  public static class Gdi32Api
  {
    [DllImport("Gdi32.dll")]
    public static extern int BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

    [DllImport("Gdi32.dll")]
    public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

    [DllImport("Gdi32.dll")]
    public static extern bool DeleteObject(IntPtr hObject);
  }
}
