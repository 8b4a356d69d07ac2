/*
 * Copies pixels between bitmaps and graphics surfaces through GDI BitBlt. Every CopyTo overload
 * fills in defaults and ends in the overload that takes a Graphics and a source rectangle, which
 * does the device context work. The copied size is always the size of the source rectangle.
 */
using SYDAFEN.Common.Utility.Numerics;
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SYDAFEN.Common.UI.Drawing
{
    public static class GraphicsExtensions
    {
        #region Methods

        public static bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc)
        {
            int result = 0;
            
            //Copies the color data of a rectangle of pixels from the source to the destination (raster operation SRCCOPY).
            result = Gdi32Api.BitBlt(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, 0x00CC0020);
            // GDI returns zero on failure, so any nonzero result maps to true.
            return result != 0;
        }

        public static bool CopyTo(this Bitmap source, Bitmap destination)
        {
            // Copies the whole source bitmap to the destination's top-left corner.
            return source.CopyTo(destination, new Rectangle(0, 0, source.Width, source.Height), new Point(0, 0));
        }

        public static bool CopyTo(this Bitmap source, Bitmap destination, Point destinationLocation)
        {
            return source.CopyTo(destination, new Rectangle(0, 0, source.Width, source.Height), destinationLocation);
        }

        public static bool CopyTo(this Bitmap source, Bitmap destination, Rectangle sourceRectangle, Point destinationLocation)
        {
            var destinationGraphics = Graphics.FromImage(destination);
            return source.CopyTo(destinationGraphics, sourceRectangle, destinationLocation);
        }

        public static bool CopyTo(this Bitmap source, Graphics destGraphics, Rectangle sourceRectangle, Point destinationLocation)
        {
            // The steps must run in this order. The source bitmap's handle is selected into the
            // source device context so BitBlt can read it. After the copy, the previous object is
            // restored before the handle is deleted, and then both device contexts are released.
            var sourceGraphics = Graphics.FromImage(source);
            var sourceHdc = sourceGraphics.GetHdc();
            var destHdc = destGraphics.GetHdc();
            var sourceHBitmap = source.GetHbitmap();
            var previousObject = Gdi32Api.SelectObject(sourceHdc, sourceHBitmap);
            var bltResult = GraphicsExtensions.BitBlt(destHdc
               , destinationLocation.X
               , destinationLocation.Y
               , sourceRectangle.Width
               , sourceRectangle.Height
               , sourceHdc
               , sourceRectangle.X
               , sourceRectangle.Y);

            Gdi32Api.SelectObject(sourceHdc, previousObject);
            // The handle from GetHbitmap is a separate GDI object created here, so it is deleted
            // once it has been deselected.
            Gdi32Api.DeleteObject(sourceHBitmap);
            sourceGraphics.ReleaseHdc(sourceHdc);
            destGraphics.ReleaseHdc(destHdc);
            return bltResult;
        }

        public static bool CopyTo(this Bitmap source, Graphics destination, Point destinationLocation)
        {
            return source.CopyTo(destination, new Rectangle(0, 0, source.Width, source.Height), destinationLocation);
        }

        public static bool CopyTo(this Bitmap source, Graphics destination)
        {
            // Unlike the other overloads, the source rectangle here takes its size from the
            // destination's clip bounds, rounded to integers, and starts at the source origin.
            return source.CopyTo(destination, new Rectangle(0, 0, destination.ClipBounds.Width.RoundedInteger(), destination.ClipBounds.Height.RoundedInteger()), new Point(0, 0));
        }
        #endregion Methods
    }
}
