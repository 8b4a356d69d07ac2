/*
 * Copies bitmap pixels onto another bitmap or Graphics surface through GDI's BitBlt. Every CopyTo
 * overload narrows down to the one taking a Graphics, source rectangle and destination point. That
 * overload makes a GDI bitmap from the source, selects it into the source's device context, blits
 * it, and then undoes each step in reverse order. The result is true when BitBlt reports success.
 */
using System.Drawing;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.UI.Drawing
{
  public static class GraphicsExtensions
  {
    /// <summary>
    /// Wraps the native BitBlt with a fixed raster-operation code and turns its nonzero-on-success
    /// integer into a bool.
    /// </summary>
    public static bool BitBlt(System.IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, 
      System.IntPtr hdcSrc, int nXSrc, int nYSrc)
    {
      return Gdi32Api.BitBlt(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, 
        0x00CC0020) != 0;
    }

    public static bool CopyTo(this Bitmap source, Bitmap destination)
    {
      // Copies the whole source to the destination's top-left corner.
      return source.CopyTo(destination, new Rectangle(0, 0, source.Width, source.Height), new Point(0, 0));
    }

    public static bool CopyTo(this Bitmap source, Bitmap destination, Point destinationLocation)
    {
      return source.CopyTo(destination, new Rectangle(0, 0, source.Width, source.Height), destinationLocation);
    }

    public static bool CopyTo(this Bitmap source, Bitmap destination, Rectangle sourceRectangle, Point destinationLocation)
    {
      // The destination bitmap is drawn on through a Graphics created from it, so it goes through
      // the same path as a Graphics target.
      var destGraphics = Graphics.FromImage(destination);
      return source.CopyTo(destGraphics, sourceRectangle, destinationLocation);
    }

    public static bool CopyTo(this Bitmap source, Graphics destGraphics, Rectangle sourceRectangle, Point destinationLocation)
    {
      // The source needs its own Graphics only to obtain a device context into which its bitmap
      // can be selected.
      var sourceGraphics = Graphics.FromImage(source);

      var sourceDC = sourceGraphics.GetHdc();
      var destDC = destGraphics.GetHdc();
      // GetHbitmap creates a separate GDI bitmap from the source; this handle must be deleted here
      // or it stays allocated.
      var hBmp = source.GetHbitmap();

      // The previously selected object is kept so it can be put back before the bitmap is deleted.
      var oldObject = Gdi32Api.SelectObject(sourceDC, hBmp);
      // Width and height come from the source rectangle and are drawn at the destination point
      // without scaling.
      var result = BitBlt(destDC, destinationLocation.X, destinationLocation.Y, sourceRectangle.Width, sourceRectangle.Height, sourceDC, sourceRectangle.X, sourceRectangle.Y);
      // Selects the object first returned back into the DC; the handle is deleted
      // just after.
      Gdi32Api.SelectObject(sourceDC, oldObject);

      // Deleting only after the old object is back in the DC matters, because GDI will not delete
      // a bitmap still selected into a DC.
      Gdi32Api.DeleteObject(hBmp);

      // Both device contexts must be released before either Graphics is used again, since GDI+
      // will not draw on a Graphics while its HDC is held.
      sourceGraphics.ReleaseHdc(sourceDC);
      destGraphics.ReleaseHdc(destDC);

      return result;
    }

    public static bool CopyTo(this Bitmap source, Graphics destination, Point destinationLocation)
    {
      return source.CopyTo(destination, new Rectangle(0, 0, source.Width, source.Height), destinationLocation);
    }

    public static bool CopyTo(this Bitmap source, Graphics destination)
    {
      // Here the copied area is sized by the destination's clip bounds, each converted with
      // RoundedInteger, not by the source's size.
      return source.CopyTo(destination, new Rectangle(0, 0, destination.ClipBounds.Width.RoundedInteger(), destination.ClipBounds.Height.RoundedInteger()), 
        new Point(0, 0));
    }
  }
}
