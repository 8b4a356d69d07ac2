/*
 * Draws a small owner-painted button that shows its image centred on the control, with a pushed
 * look while a mouse button or the Space or Enter key is held. Each paint fills an offscreen
 * bitmap, draws the image into it with its top-left pixel colour made transparent, and copies it
 * to the screen, then draws the focus border straight onto the screen. Keyboard activation runs
 * over three events: key down sets the pushed flag, key press queues a Click through the parent's
 * BeginInvoke, and key up clears the flag.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;

namespace SYDAFEN.Common.UI.Buttons
{
    public class ImageButton : Control
    {
        /// <summary>
        /// Shared by every instance; the 2-pixel border drawn around the control while it has
        /// focus.
        /// </summary>
        private static readonly Pen _FocusBorderPen = new Pen(Theme.FocusForeColor, 2);

        /// <summary>
        /// True from mouse down to mouse up, or from Space/Enter down to up; OnPaint then uses a
        /// light gray fill, moves the image by one pixel and draws a black border.
        /// </summary>
        private bool _bPushed;
        /// <summary>
        /// Created on the first paint at the client size of that moment, then reused by every later
        /// paint.
        /// </summary>
        private Bitmap _mBmpOffscreen;

        public ImageButton()
        {
            _bPushed = false;
            Size = new Size(21, 21);
        }

        #region Delegates

        private delegate void ClickDelegate();

        #endregion

        #region Properties

        public Image Image { get; set; }

        #endregion

        #region Operations

        /// <summary>
        /// The top-left pixel is taken as the image's background; OnPaint passes it as both bounds
        /// of the colour key, so only pixels of exactly that colour are left undrawn.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
            var bitmap = new Bitmap(image);
            return bitmap.GetPixel(0, 0);
        }

        private void click()
        {
            OnClick(new EventArgs());
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Refresh();
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                _bPushed = true;
                Invalidate();
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ' || e.KeyChar == '\r')
            {
                e.Handled = true;
                // The click is posted through the parent's message queue, so OnClick runs after
                // this key handling has returned; this needs a parent control.
                Parent.BeginInvoke(new ClickDelegate(click));
            }

            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                _bPushed = false;
            }

            base.OnKeyUp(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Refresh();
            base.OnLostFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _bPushed = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _bPushed = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_mBmpOffscreen == null)
            {
                _mBmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
            }

            Graphics gfx = Graphics.FromImage(_mBmpOffscreen);

            gfx.Clear(BackColor);

            Brush br;

            Rectangle r;

            if (!_bPushed)
            {
                br = new SolidBrush(Parent.BackColor);
            }
            else
            {
                br = new SolidBrush(Color.LightGray);
            }

            gfx.FillRectangle(br, ClientRectangle);

            if (Image != null)
            {
                // Integer division centres the image, e.g. a 21-pixel-wide control with a 16-pixel
                // image gives x = 5 / 2 = 2.
                int x = (Width - Image.Width) / 2;
                int y = (Height - Image.Height) / 2;
                if (!_bPushed)
                {
                    r = new Rectangle(x, y, Image.Width, Image.Height);
                }
                else
                {
                    r = new Rectangle(x + 1, y + 1, Image.Width, Image.Height);
                }

                var tempAttr = new ImageAttributes();
                tempAttr.SetColorKey(BackgroundImageColor(Image), BackgroundImageColor(Image));
                gfx.DrawImage(Image, r, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, tempAttr);
            }

            if (_bPushed)
            {
                r = ClientRectangle;
                // DrawRectangle covers width + 1 by height + 1 pixels, so the rectangle is shrunk
                // by one to keep the right and bottom edges inside the bitmap.
                r.Width -= 1;
                r.Height -= 1;
                gfx.DrawRectangle(new Pen(Color.Black), r);
            }

            e.Graphics.DrawImage(_mBmpOffscreen, 0, 0);

            if (Focused)
            {
                r = new Rectangle(0, 0, Size.Width - 1, Size.Height - 1);
                e.Graphics.DrawRectangle(_FocusBorderPen, r);
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Left empty so that no background is painted before OnPaint covers the whole client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #endregion
    }
}
