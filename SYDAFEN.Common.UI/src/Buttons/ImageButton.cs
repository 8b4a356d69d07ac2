using SYDAFEN.Common.Processor.View.Core;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Buttons
{
    /// <summary>
    /// Owner-drawn button that paints offscreen, keys the image's top-left pixel color as
    /// transparent, and clicks on Space or Enter.
    /// </summary>
    public class ImageButton : Control
    {
        private readonly static Pen _FocusBorderPen = new Pen(Theme.FocusForeColor, 2);
        private bool _bPushed;
        private Bitmap _mBmpOffscreen;

        public ImageButton()
        {
            _bPushed = false;

            Size = new Size(21, 21);
        }

        public Image Image { get; set; }

        /// <summary>
        /// The top-left pixel is taken as the image's background color and made transparent when
        /// drawn.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
            Bitmap bmp = new Bitmap(image);
            return (bmp.GetPixel(0, 0));
        }

        private delegate void ClickDelegate();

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
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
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
                // Click is posted through the parent so it runs after key handling ends; Parent
                // must be set.
                Parent.BeginInvoke(new Action(click));
            }

            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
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
            // Buffer is sized once at first paint; a later resize keeps the old size and crops or
            // leaves edges unpainted.
            if (_mBmpOffscreen == null)
            {
                _mBmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
            }

            // Create graphics context for offscreen bitmap
            Graphics gfx = Graphics.FromImage(_mBmpOffscreen);

            gfx.Clear(BackColor);

            // Draw button into offscreen graphics context

            // Normally, we'd just call 'base.OnPaint(e)' to paint the
            // button, but there's at least one control (MonthCalendar)
            // that doesn't paint its background unless explicitly asked
            // to do so.  Thus, we have to manually draw the background
            // as well as the image (see "Calendar control paints funny"
            // topic).
            Rectangle rc;
            Brush brBack;

            // Draw button background
            if (_bPushed == false)
            {
                brBack = new SolidBrush(Parent.BackColor);
            }
            else
            {
                brBack = new SolidBrush(Color.LightGray);
            }

            gfx.FillRectangle(brBack, ClientRectangle);

            // Draw button image
            if (Image != null)
            {
                // Centers the image; for a 16x16 image in the default 21x21 button, x and y are
                // both 2.
                int x = (Width - Image.Width) / 2;
                int y = (Height - Image.Height) / 2;
                if (_bPushed == false)
                {
                    rc = new Rectangle(x, y, Image.Width, Image.Height);
                }
                else
                {
                    // Pushed state shifts the image one pixel right and down to look pressed.
                    rc = new Rectangle(x + 1, y + 1, Image.Width, Image.Height);
                }

                ImageAttributes imgAtt = new ImageAttributes();

                imgAtt.SetColorKey(BackgroundImageColor(Image), BackgroundImageColor(Image));

                gfx.DrawImage(Image, rc, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, imgAtt);
            }

            if (_bPushed)
            {
                // Shrunk by one so the outline's right and bottom edges stay inside the client
                // area.
                rc = ClientRectangle;
                rc.Width--;
                rc.Height--;
                gfx.DrawRectangle(new Pen(Color.Black), rc);
            }

            // Transfer offscreen bitmap onto control
            e.Graphics.DrawImage(_mBmpOffscreen, 0, 0);

            if (Focused == true)
            {
                // Focus border is drawn after the offscreen copy so it sits on top of the image.
                var r = new Rectangle(0, 0, Size.Width - 1, Size.Height - 1);
                e.Graphics.DrawRectangle(_FocusBorderPen, r);
            }

            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // We override the OnPaintBackground method to prevent it
            // from painting the control's background.  This prevents
            // screen flicker since the button's background is drawn
            // along with the image itself (see OnPaint), which is done
            // offscreen.
            //
            // Don't be tempted to remove this method, because its default
            // implementation always paints the control's background,
            // which is what causes flicker when the button is clicked.
        }
    }
}
